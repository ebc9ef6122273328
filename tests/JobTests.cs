using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time on the engine's shared state; each builds a fresh scene.
public class JobTests
{
	readonly StringWriter log = new StringWriter();
	Scene s;

	void Start (params int[] itemIDs)
	{
		Console.SetOut(log);
		s = Scene.Build(itemIDs);
		Run("wait 1");
	}

	void Run (params string[] lines)
	{
		foreach (var line in lines) Assert.True(s.Run(line));
	}

	Transform model => s.model.transform;
	InvGameItem weapon => s.equipment.GetItem(InvBaseItem.Slot.Weapon);
	Texture2D texture => s.plane.renderer.material.mainTexture as Texture2D;

	[Fact]
	public void DragTurnsAndRaisesTheModelAndTheReleaseFlingDecaysOverFrames ()
	{
		Start();
		Run("press 0 0", "move 10 30");
		var turned = model.rotation;
		Assert.Equal(0.5f, model.position.y, 4);
		Assert.True(turned.y < 0);
		Run("release 100 90", "wait 60");
		var flung = model.rotation;
		Assert.True(flung.y < turned.y);
		Assert.Equal(7.5f, model.position.y, 4);
		Run("wait 1");
		Assert.Equal(flung, model.rotation);
	}

	[Fact]
	public void DragKeepsTheHeightWithinBoundsAndIsIgnoredInReadMode ()
	{
		Start();
		model.position = new Vector3(0, 29.9f, 0);
		Run("press 0 0", "move 10 60", "release 10 60");
		Assert.Equal(29.9f, model.position.y, 4);
		var turned = model.rotation;
		Drag.READMODE = true;
		Run("press 0 0", "move 10 -30", "release 10 -30");
		Assert.Equal(29.9f, model.position.y, 4);
		Assert.Equal(turned, model.rotation);
	}

	[Fact]
	public void DoubleTapEntersReadModeAndEasesTheModelBack ()
	{
		Start();
		Run("wait 60", "press 0 0", "move 10 30", "release 10 30", "double 5 5");
		Assert.Equal("intoRead(0)", AndroidJavaObject.calls.Last());
		Assert.True(Drag.READMODE);
		Run("wait 60");
		Assert.Equal(Vector3.zero, model.position);
		Assert.Equal(0, model.rotation.y);
	}

	[Fact]
	public void HomeClickShowsThenHidesAndInReadModeOnlyLeavesIt ()
	{
		Start();
		Assert.False(s.panel.activeSelf || s.tex.activeSelf);
		Run("click Home");
		Assert.True(s.panel.activeSelf && s.tex.activeSelf);
		Run("click Home", "double 5 5", "click Home");
		Assert.Equal("exitRead()", AndroidJavaObject.calls.Last());
		Assert.False(Drag.READMODE || s.panel.activeSelf || s.tex.activeSelf);
	}

	[Fact]
	public void ResetHidesThePanelSoHomeShowsItAgainAndEasesTheModelBack ()
	{
		Start();
		Run("wait 60", "press 0 0", "move 10 30", "release 10 30", "click Home", "click Reset");
		Assert.False(s.panel.activeSelf || s.tex.activeSelf);
		Run("wait 60", "click Home");
		Assert.Equal(Vector3.zero, model.position);
		Assert.True(s.panel.activeSelf);
	}

	void WaitFor (Func<bool> done)
	{
		for (int i = 0; i < 100 && !done(); ++i) Run("wait 1");
	}

	[Fact]
	public void CoverShowsTheDownloadedPictureAndOnlyLogsANullAddressOrAFailedDownload ()
	{
		Start();
		Assert.Equal("intoRead(1)", AndroidJavaObject.calls.Last());
		Run("url", "url file:///missing/cover.jpg");
		WaitFor(() => log.ToString().Contains("error---"));
		Assert.Contains("url is null", log.ToString());
		Assert.Contains("Could not find", log.ToString());
		Assert.Null(texture);
		var file = Path.GetTempFileName();
		File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
		Run("url " + new Uri(file).AbsoluteUri);
		WaitFor(() => texture != null);
		Assert.Equal(3, texture.bytes.Length);
	}

	[Fact]
	public void EquipItemsEquipsTheKnownIDsWarnsOfTheOthersAndRemovesItself ()
	{
		Start(1, 2, 99);
		Assert.Equal("Sword", weapon.baseItem.name);
		Assert.InRange(weapon.itemLevel, 1, 10);
		Assert.InRange(s.equipment.GetItem(InvBaseItem.Slot.Shield).itemLevel, 5, 20);
		Assert.Contains("warning: Can't resolve the item ID of 99", log.ToString());
		Assert.Null(s.equipment.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsOneItemOfTheDatabase ()
	{
		Start();
		Run("click Random");
		Assert.Single(Enum.GetValues<InvBaseItem.Slot>(), slot => s.equipment.GetItem(slot) != null);
	}

	[Fact]
	public void EquipmentSlotSwapsTheCursorItemAndHandsBackAnItemOfAnotherSlot ()
	{
		Start(1, 2);
		var sword = weapon;
		Run("click Weapon");
		Assert.Same(sword, UIItemSlot.draggedItem);
		Assert.Null(weapon);
		Run("click Shield");
		Assert.Same(sword, UIItemSlot.draggedItem);
		Assert.Equal("Shield", s.equipment.GetItem(InvBaseItem.Slot.Shield).baseItem.name);
		Run("click Weapon");
		Assert.Same(sword, weapon);
		Assert.Null(UIItemSlot.draggedItem);
	}

	[Fact]
	public void StorageSlotSwapsTheCursorItemAndAPlaceOutsideTheCountHandsItBack ()
	{
		Start(1);
		var sword = weapon;
		Run("click Weapon", "click Bag2");
		Assert.Same(sword, s.storage.GetItem(2));
		Assert.Null(UIItemSlot.draggedItem);
		Assert.Same(sword, s.storage.Replace(s.storage.maxItemCount, sword));
	}

	[Fact]
	public void AttachmentPointShowsACopyKeepsItForTheSamePrefabAndClearsOnNull ()
	{
		Start(1);
		var copy = s.attached;
		Assert.Same(s.point.transform, copy.transform.parent);
		s.equipment.Equip(new InvGameItem(1, InvDatabase.FindByID(1)));
		Assert.Same(copy, s.attached);
		Run("click Weapon");
		Assert.Null(s.attached);
	}
}
