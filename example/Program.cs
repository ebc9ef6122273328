// The engine's part and no more: builds the scene as the editor would, then runs a frame for each typed command.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

public class Scene
{
	public GameObject model, panel, tex, plane, point;
	public InvEquipment equipment;
	public UIItemStorage storage;

	public static Scene Build (int[] itemIDs)
	{
		Engine.Clear();
		Drag.READMODE = false;
		HomeClick.isShow = true;
		UIItemSlot.draggedItem = null;
		var s = new Scene();

		new GameObject("Camera");
		s.model = new GameObject("Model");
		s.model.AddComponent<Drag>().target = new GameObject("Target").transform;
		s.panel = new GameObject("Panel");
		s.tex = new GameObject("Tex");
		var home = new GameObject("Home").AddComponent<HomeClick>();
		home.panel = s.panel;
		home.tex = s.tex;
		var reset = new GameObject("Reset").AddComponent<Btn_fuweClick>();
		reset.panel = s.panel;
		reset.tex = s.tex;
		reset.cube = s.model;
		s.plane = new GameObject("Plane");
		s.plane.AddComponent<Renderer>();
		new GameObject("Cover").AddComponent<cover>().plane = s.plane;

		var hero = new GameObject("Character");
		var sword = new GameObject("Sword");
		hero.AddComponent<InvDatabase>().items.AddRange(new[] {
			new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10, attachment = sword },
			new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 20 },
			new InvBaseItem { id = 3, name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 10, maxItemLevel = 30 },
		});
		s.equipment = hero.AddComponent<InvEquipment>();
		s.point = new GameObject("Hand");
		s.point.transform.parent = hero.transform;
		s.point.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		hero.AddComponent<EquipItems>().itemIDs = itemIDs;
		new GameObject("Random").AddComponent<EquipRandomItem>().equipment = s.equipment;

		s.storage = new GameObject("Storage").AddComponent<UIItemStorage>();
		s.storage.maxItemCount = 4;
		for (int i = 0; i < s.storage.maxItemCount; ++i)
		{
			var place = new GameObject("Bag" + i).AddComponent<UIStorageSlot>();
			place.storage = s.storage;
			place.slot = i;
		}
		foreach (var slot in Enum.GetValues<InvBaseItem.Slot>().Skip(1))
		{
			var e = new GameObject(slot.ToString()).AddComponent<UIEquipmentSlot>();
			e.equipment = s.equipment;
			e.slot = slot;
		}
		return s;
	}

	// The copy of the sword on the attachment point, or null.
	public GameObject attached => GameObject.Find("Sword(Clone)");

	static string Show (InvGameItem item) => item == null ? "-" : $"{item.baseItem.name} {item.quality} L{item.itemLevel}";

	void Print ()
	{
		var t = model.transform;
		var texture = plane.renderer.material.mainTexture as Texture2D;
		Console.WriteLine($"model y {t.position.y:0.##} turned {2 * Math.Atan2(t.rotation.y, t.rotation.w) * 180 / Math.PI:0.##} deg; read mode {Drag.READMODE}; panel {panel.activeSelf}, tex {tex.activeSelf}; plane texture {(texture == null ? "none" : texture.bytes.Length + " bytes")}");
		Console.WriteLine("equipment " + string.Join(", ", Enum.GetValues<InvBaseItem.Slot>().Skip(1).Select(slot => slot + " " + Show(equipment.GetItem(slot))))
			+ "; storage " + string.Join(", ", Enumerable.Range(0, storage.maxItemCount).Select(i => Show(storage.GetItem(i))))
			+ "; cursor " + Show(UIItemSlot.draggedItem) + "; on the point " + (attached ? attached.name : "-"));
	}

	static void Step ()
	{
		Engine.Frame(1 / 60f);
		Thread.Sleep(1000 / 60);
	}

	/// <summary>
	/// Runs one typed command, then its frames; false for a line it doesn't know.
	/// </summary>
	public bool Run (string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> at = i => float.Parse(w[i]);
		int frames = 1;
		try
		{
			switch (w[0])
			{
				case "press": Engine.Press(at(1), at(2), 1); break;
				case "move": Engine.Move(at(1), at(2)); break;
				case "release": Engine.Release(at(1), at(2)); break;
				case "double": Engine.Press(at(1), at(2), 2); Engine.Release(at(1), at(2)); break;
				case "click": GameObject.Find(w[1])?.SendMessage("OnClick"); break;
				case "url": GameObject.Find("AndroidManager").SendMessage("getUrl", w.Length > 1 ? w[1] : null); break;
				case "wait": frames = int.Parse(w[1]); break;
				default: return false;
			}
		}
		catch (Exception e) when (e is FormatException or IndexOutOfRangeException)
		{
			return false;
		}
		for (int i = 0; i < frames; ++i) Step();
		return true;
	}

	static void Main (string[] args)
	{
		var s = Build(args.Select(int.Parse).ToArray());
		s.Run("wait 1");
		s.Print();
		for (string line; (line = Console.ReadLine()) != null; )
			if (s.Run(line)) s.Print();
			else Console.WriteLine("commands: press X Y, move X Y, release X Y, double X Y, click NAME, url [ADDRESS], wait N");
	}
}
