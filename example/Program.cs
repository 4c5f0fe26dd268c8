// The start: plays Unity's part. Builds the scenes as Unity would load them, runs frames of 1/30 s
// and delivers the clicks typed on standard input, one command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		// Starts with the scene named on the command line, or the map; the arguments "battle 2"
		// become the command "load battle 2".
		Run("load " + (args.Length > 0 ? string.Join(" ", args) : "map"));
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// Words are split on spaces with empty entries dropped, so a blank line or doubled spaces
		// change nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			// Every command has at least two words: "wait 1", "load map", "show Player" or "Player
			// GetDamage 25".
			if (words.Length < 2)
				throw new ArgumentException("a command has at least two words");
			if (words[0] == "wait")
				Frames(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "load")
				Load(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
			else if (words[0] == "show")
				Show(Find(words[1]));
			else
			{
				// Any other first word names an object and the second a method on it; one frame
				// then runs so that Start, Update and coroutines react to the click.
				Click(Find(words[0]), words[1], words.Skip(2).ToArray());
				Frames(1f / 30);
			}
		}
		catch (Exception e)
		{
			// Reflection wraps an exception thrown by the called method in an outer one, so the
			// inner message is printed when there is one, and the loop goes on.
			Console.WriteLine("cannot: " + (e.InnerException ?? e).Message);
		}
	}

	public static void Frames(float seconds)
	{
		// Frames run at 30 per second, at least one: 0.2 s gives 6, 0.15 s gives 4 because 4.5
		// rounds to even, and 0 gives 1.
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 30)); i++)
			MonoBehaviour.RunFrame(1f / 30);
	}

	// What Unity's scene loading does: every object not kept by DontDestroyOnLoad goes, then the scene is built.
	public static void Load(string scene, int number)
	{
		// The mission is read for the map too, but only battle needs it; the number defaults to 1.
		MissionSettings mission = Resources.Load<MissionSettings>("Missions/" + number);
		if (scene != "map" && (scene != "battle" || mission == null))
			throw new ArgumentException("no scene " + scene + " " + number);
		// A copy is walked because Destroy removes objects from GameObject.All.
		foreach (GameObject go in GameObject.All.ToArray())
			if (!go.keptOnLoad)
				Object.Destroy(go);
		if (scene == "map")
			Map();
		else
			Battle(mission);
		// One frame runs so that the new scene's Start methods run before the next command.
		Frames(1f / 30);
	}

	public static void Map()
	{
		MapUI ui = Add<MapUI>("MapUI");
		ui.EquipWindow = Add<EquipWindow>("EquipWindow");
		MapController map = Add<MapController>("MapController");
		map.VedushiyDelay = 5;
		map.CityMissions = new[] { City("City1", "Moscow", true, 1, 2), City("City2", "Kazan", false, 3), City("City3", "Omsk", false, 4) };
		map.Vedushiy = Add<vedushiy>("Vedushiy").gameObject;
		AboutUsWindow about = Add<AboutUsWindow>("AboutUsWindow");
		about.AboutUsPanel = Add<UIPanel>("AboutUsWindow.AboutUsPanel");
		about.AboutUsPanel.gameObject.AddComponent<UIScrollView>();
		AddLivesWindow lives = Add<AddLivesWindow>("AddLivesWindow");
		AddMoneyWindow money = Add<AddMoneyWindow>("AddMoneyWindow");
		money.gameObject.AddComponent<WindowsAnimation>();
		Add<IAPManager>("IAPManager");
		// Explicit wiring comes first so that FillScene fills only fields still null; the lines
		// after it set up objects FillScene made, such as CityWindow.
		FillScene();
		ui.CityWindow.SetActive(false);
		ui.EquipWindow.gameObject.SetActive(false);
		about.BaseSprite.width = 1920;
		about.BaseSprite.height = 951;
		Shop(lives.ShopBaseSprite, lives.WeaponsGrid, lives.WeaponSprites, lives.BoostsGrid, lives.BoostSprites);
		Shop(money.ShopBaseSprite, money.WeaponsGrid, money.WeaponSprites, money.BoostsGrid, money.BoostSprites);
	}

	public static void Battle(MissionSettings mission)
	{
		MainUI ui = Add<MainUI>("MainUI");
		ui.BattleResultWindow = Add<EndBattleWindow>("EndBattleWindow");
		BattleController battle = Add<BattleController>("BattleController");
		battle.Mission = mission;
		battle.BoostAmount = 2;
		battle.Player = Add<PlayerController>("Player");
		battle.Player.MaxHP = 100;
		battle.Player.MeeleDamage = 1;
		battle.Player.Ammo = 10;
		battle.Player.Speed = 1;
		battle.Player.Guns = new[] { Gun(0), Gun(1), Gun(2) };
		Add<LevelAudio>("LevelAudio");
		FillScene();
		// FillScene makes these objects active, so they are hidden here.
		foreach (GameObject go in new[] { ui.PauseWindow, ui.RedScreen, ui.StarterObject, ui.HandObject, ui.BattleResultWindow.gameObject })
			go.SetActive(false);
		ui.PlayerHPSprite.width = 173;
		ui.PlayerXPSprite.width = 173;
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject City(string name, string cityName, bool opened, params int[] missions)
	{
		City city = Add<City>(name);
		city.cityName = cityName;
		city.Opened = opened;
		city.Missions = missions;
		return city.gameObject;
	}

	/// <summary>
	/// Damage is number + 1, so Gun0 does 1, Gun1 2 and Gun2 3; the sprite takes the gun's name so
	/// that the shown gun can be told apart.
	/// </summary>
	static RangeWeapon Gun(int number)
	{
		RangeWeapon gun = Add<RangeWeapon>("Gun" + number);
		gun.Damage = number + 1;
		gun.GunSprite = new Sprite { name = gun.name };
		return gun;
	}

	/// <summary>
	/// Moves each shop sprite under its grid, so the grid's Reposition lays them out in a row.
	/// </summary>
	static void Shop(UI2DSprite baseSprite, UIGrid weaponsGrid, UI2DSprite[] weapons, UIGrid boostsGrid, UI2DSprite[] boosts)
	{
		baseSprite.width = 1920;
		baseSprite.height = 951;
		foreach (UI2DSprite sprite in weapons)
			sprite.transform.parent = weaponsGrid.transform;
		foreach (UI2DSprite sprite in boosts)
			sprite.transform.parent = boostsGrid.transform;
	}

	// Every public GameObject or component field left empty gets an object of its own, as a scene holds them.
	static void FillScene()
	{
		// The list is copied first: objects made in this pass join GameObject.All but are not
		// filled themselves, and objects kept across loads are skipped.
		foreach (Component owner in GameObject.All.Where(go => !go.keptOnLoad).SelectMany(go => go.GetComponents<Component>()).ToArray())
			foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
				// Only null fields of GameObject or component type, or arrays of these, are
				// filled; ints, strings and assigned fields stay as they are.
				if (field.GetValue(owner) != null || (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))))
					continue;
				// Names such as "MainUI.QuestDataLabel", or "MainUI.Boosts[1]" for array elements,
				// are how commands and tests find these objects.
				string name = owner.name + "." + field.Name;
				if (!field.FieldType.IsArray)
				{
					field.SetValue(owner, Make(type, name));
					continue;
				}
				Array array = Array.CreateInstance(type, 3);
				for (int i = 0; i < array.Length; i++)
					array.SetValue(Make(type, name + "[" + i + "]"), i);
				field.SetValue(owner, array);
			}
	}

	static object Make(Type type, string name)
	{
		GameObject go = new GameObject(name);
		return type == typeof(GameObject) ? go : go.AddComponent(type);
	}

	/// <summary>
	/// Gives the first object with that name, active or not.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no object " + name);
		return go;
	}

	static void Click(GameObject go, string method, string[] args)
	{
		// The GameObject's own methods are tried before its components' methods, and components in
		// the order they were added.
		foreach (object target in new object[] { go }.Concat(go.GetComponents<Component>()))
			foreach (MethodInfo m in target.GetType().GetMethods().Where(m => m.Name == method))
			{
				ParameterInfo[] ps = m.GetParameters();
				// An overload fits when the words number at least its required parameters and at
				// most all of them; the optional ones left over take their defaults.
				if (args.Length > ps.Length || args.Length < ps.Count(p => !p.IsOptional))
					continue;
				m.Invoke(target, ps.Select((p, i) => i < args.Length ? Argument(p.ParameterType, args[i]) : p.DefaultValue).ToArray());
				return;
			}
		throw new ArgumentException(go.name + " has no method " + method + " taking " + args.Length + " arguments");
	}

	static object Argument(Type type, string text)
	{
		if (type.IsEnum)
			return Enum.Parse(type, text);
		if (type != typeof(object))
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		// An object parameter gets an int when the word parses as one, else an invariant float,
		// else the word itself: "3" gives 3, "3.7" gives 3.7f.
		if (int.TryParse(text, out int i))
			return i;
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : text;
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeSelf ? " active" : " inactive"));
		foreach (Component c in go.GetComponents<Component>())
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Only members declared by Component subclasses are listed, which leaves out
				// Component's gameObject and transform and Object's name.
				if (!m.DeclaringType.IsSubclassOf(typeof(Component)) || !(m is FieldInfo || m is PropertyInfo))
					continue;
				object value = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
				// Arrays print their elements joined by commas; engine objects print their name.
				Console.WriteLine("  " + c.GetType().Name + "." + m.Name + " = " + (value is Array a ? string.Join(", ", a.Cast<object>()) : value));
			}
	}
}
