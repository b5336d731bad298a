using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

// The steak-house kitchen: trays and plates, grills, the counter items, glasses, rice cooker,
// bin, unlocks, purchase dialogue and tutorial hints. World positions are screen units; every
// box is big enough that a dragged copy (20 units above the pointer) overlaps its target, and
// nothing overlaps at rest.
// Layout of what the scripts reach by index:
//   Tray: child 0 the places of the items on a plate, child 1 where the plate sits (PlatePlacement).
//   Grill: child 0 where the item cooks, with children 0 smoke, 1 burn smoke, 2 the cooked/burnt
//     text (clip named after the grill), 3 the steak glow (Grill).
//   Unlockable item: inside "<name> Slot", whose child 1 is the "NEW" text (UnlockThings).
//   Drink machine: child 0 the pouring stream, child 1 the fill (ColdDrink).
//   Rice Cooker: child 0 the lid (Bowl).
public static partial class SteakHouseScene
{
	// UnlockThings objects by name, for the levels' itemsForUnlock.
	static Dictionary<string, GameObject> unlockables;

	static readonly string[] vegeGrills = { "Vege Grid 1", "Vege Grid 2", "Vege Grid 3" };
	static readonly string[] steakGrills = { "Steak Grid 1", "Steak Grid 2", "Steak Grid 3", "Steak Grid 4", "Steak Grid 5", "Steak Grid 6" };
	static readonly string[] espetadaGrills = { "Espetada Grill 1", "Espetada Grill 2", "Espetada Grill 3" };

	static void BuildKitchen(GameObject kitchen, GameObject gamePlay, GameManager gm, Camera camera, AudioSource sound)
	{
		unlockables = new Dictionary<string, GameObject>();

		var table = Add<TableManager>(kitchen);
		table.gameManager = gm;
		gm.tableManager = table;
		var unlockManager = Add<UnlockThingsManager>(kitchen);
		unlockManager.gameManager = gm;
		unlockManager.popDownSound = Sound("Pop Down");
		unlockManager.popDownSource = sound;
		gm.unlockThingManager = unlockManager;

		// Dragged copies go here; the overlay each copy gets as its child 0 (cooking shade,
		// plate highlight) is copied from the template.
		var dragged = Obj("Dragged Items", kitchen);
		var overlay = Img("Overlay", kitchen, "Overlay");
		overlay.enabled = false;
		At(overlay.gameObject, 0f, -600f);

		// The bin.
		var bin = Img("Bin", kitchen, "Bin Closed").gameObject;
		At(bin, 780f, -420f);
		Add<ItemSpecifications>(bin);
		Box(bin, 120f, 120f);
		var trash = Add<Trash>(bin);
		trash.gameManager = gm;
		trash.trashLids = new[] { Spr("Bin Open"), Spr("Bin Closed") };
		var goldCut = Txt("Gold Cut", kitchen, "-" + Constants.trashedCoins);
		At(goldCut.gameObject, 780f, -330f);
		Add<TransitionAlpha>(goldCut.gameObject);
		goldCut.gameObject.SetActive(false);
		trash.goldCut = goldCut.gameObject;
		trash.itemPlaceSound = Sound("Trash");
		trash.itemPlaceSource = sound;
		gm.trash = trash;

		BuildTrays(kitchen, gm, sound);
		BuildGrills(kitchen, gm, bin, sound);

		// Counter items. Each sits in a slot (where it goes back to); a copy is dragged.
		var counter = Obj("Counter", kitchen);
		GameObject Item(string name, string code, float x, float y, bool unlockable, string[] clips)
		{
			var slot = Obj(name + " Slot", counter);
			At(slot, x, y);
			var go = Img(name, slot, unlockable ? "Locked " + name : name).gameObject;
			At(go, x, y);
			var spec = Add<ItemSpecifications>(go);
			spec.name = code;
			spec.normalImage = Spr(name);
			spec.cookedImage = Spr(name + " Cooked");
			spec.burnedSprite = Spr(name + " Burnt");
			var drag = Add<ItemDrag>(go);
			drag.parent = dragged;
			drag.positionObject = slot;
			drag.camera = camera;
			drag.tableManager = table;
			drag.dumyObjectForCloneChild = overlay.gameObject;
			drag.isMoveable = true;
			Box(go, 80f, 80f);
			var all = new List<string>(clips) { "Coin Bar" };
			Anim(go, all.ToArray());
			if (unlockable)
			{
				var newText = Txt("New", slot, "NEW").gameObject;
				Anim(newText, "New Item");
				newText.SetActive(false);
				var unlock = Add<UnlockThings>(go);
				unlock.unlockThingsManager = unlockManager;
				unlock.originalImage = Spr(name);
				unlock.popUpSound = Sound("Pop Up");
				unlock.itemUnlockSound = Sound("Item Unlock");
				unlock.popUpSource = sound;
				drag.enabled = false;
				unlockables[name] = go;
			}
			return go;
		}

		// Plates: copies go on the trays; each plays "Order Plate <tray>" when full (orderServed).
		foreach (var (name, code, x) in new[] { ("Plate", "3-0", -600f), ("Espetada Plate", "3-1", -450f) })
		{
			var plate = Item(name, code, x, -420f, false, new string[0]);
			var spec = plate.GetComponent<ItemSpecifications>();
			spec.isPlate = code == "3-0";
			spec.isEspetadaPlate = code == "3-1";
			spec.isOrderPlate = true;
			var p = Add<Plate>(plate);
			p.plateManager = gm.plateManager;
			p.plateFilledPlaces = new bool[4];
			p.espetadaFilledPlaces = new bool[5];
			p.itemPlaceSound = Sound("Item Place");
			p.itemPlaceSource = sound;
			Add<PlateTrigger>(plate);
			var anim = plate.GetComponent<Animation>();
			for (int t = 0; t < 3; t++)
				Clip(anim, "Order Plate " + t, 0.5f, ("orderServed", 0.5f));
		}

		// Raw food: steaks, vegetables, espetada.
		var steakClips = new List<string>();
		foreach (var g in steakGrills) { steakClips.Add(g); steakClips.Add(g + " C"); }
		foreach (var (name, code, x) in new[] { ("Steak 1", "0-0", -300f), ("Steak 2", "0-1", -150f) })
		{
			var steak = Item(name, code, x, -420f, true, steakClips.ToArray());
			var spec = steak.GetComponent<ItemSpecifications>();
			spec.isSteak = true;
			spec.glowImageOfSteak = Spr(name + " Glow");
			spec.imagesForFirstSteakAnimation = new Sprite[5];
			for (int f = 0; f < 5; f++)
				spec.imagesForFirstSteakAnimation[f] = Spr(name + " Turn " + (f + 1));
		}
		foreach (var (name, code, x) in new[] { ("Potato", "1-0", 0f), ("Brocoly", "1-1", 150f), ("Corn", "1-2", 300f), ("Capsicum", "1-3", 450f) })
			Item(name, code, x, -420f, true, vegeGrills).GetComponent<ItemSpecifications>().isVegetable = true;
		Item("BBQ", "2-0", 600f, -420f, true, new string[0]).GetComponent<ItemSpecifications>().isBBQ = true;

		// Glasses (tags are the machine numbers) under their drink machines.
		var drinks = Obj("Drinks", kitchen);
		var drinkManager = Add<ColdDrinkManager>(drinks);
		drinkManager.gameManager = gm;
		drinkManager.coldDrinks = new GameObject[2];
		gm.coldDrinkManager = drinkManager;
		for (int i = 0; i < 2; i++)
		{
			float x = 450f + 150f * i;
			var glass = Item("Glass " + (i + 1), "5-" + i, x, -100f, true, new string[0]);
			glass.tag = i.ToString();
			var spec = glass.GetComponent<ItemSpecifications>();
			spec.isDrink = true;
			spec.isCooked = true;
			glass.GetComponent<ItemDrag>().isMoveable = false;

			var machine = Img("Drink Machine " + (i + 1), drinks, "Drink Machine").gameObject;
			At(machine, x, 0f);
			var stream = Img("Pouring", machine, "Pour 1").gameObject;
			stream.SetActive(false);
			Img("Fill", machine, "Drink Fill").fillAmount = 0f;
			Add<PouringImages>(machine).images = new[] { Spr("Pour 1"), Spr("Pour 2") };
			var drink = Add<ColdDrink>(machine);
			drink.coldDrinkManager = drinkManager;
			drink.dumy = Obj("Dumy", machine);
			drink.glassToBeFilled = glass;
			drink.drinkFillSound = Sound("Drink Fill");
			drink.drinkFillSource = sound;
			drinkManager.coldDrinks[i] = machine;
		}

		// Rice cooker and its bowl: tap the bowl to fill it ("Rice Pouring" opens the lid).
		var cooker = Img("Rice Cooker", kitchen, "Rice Cooker").gameObject;
		At(cooker, 620f, -250f);
		Img("Lid", cooker, "Rice Cooker Lid Closed");
		var bowl = Item("Rice Bowl", "4-0", 420f, -250f, true, new string[0]);
		bowl.GetComponent<RectTransform>().anchoredPosition = new Vector2(50f, 21f);
		var bowlPlace = Obj("Bowl Place", bowl.transform.parent.gameObject);
		bowlPlace.transform.position = bowl.transform.position;
		bowl.GetComponent<ItemDrag>().positionObject = bowlPlace;
		var bowlSpec = bowl.GetComponent<ItemSpecifications>();
		bowlSpec.isBowl = true;
		bowlSpec.isCooked = true;
		Clip(bowl.GetComponent<Animation>(), "Rice Pouring", 0.5f, ("removeRiceCover", 0.5f));
		var b = Add<Bowl>(bowl);
		b.RiceCooker = cooker;
		b.openLidRiceCooker = Spr("Rice Cooker Lid Open");
		b.closeLidRiceCooker = Spr("Rice Cooker Lid Closed");
		b.filledRice = Spr("Rice Bowl Filled");
		b.emptyBowl = Spr("Rice Bowl");
		b.riceFillSound = Sound("Rice Fill");
		b.riceFillSource = sound;
		b.enabled = false;
		table.bowl = bowl;

		// Unlocks: items 0-9, stoves 10-16 (UnlockThingsManager reads them by position).
		var things = new List<GameObject>();
		foreach (var n in new[] { "Steak 1", "Steak 2", "Potato", "Brocoly", "Corn", "Capsicum", "BBQ", "Rice Bowl", "Glass 1", "Glass 2" })
			things.Add(unlockables[n]);
		foreach (var n in new[] { "Vege Grid 3", "Steak Grid 3", "Steak Grid 4", "Steak Grid 5", "Steak Grid 6", "Espetada Grill 2", "Espetada Grill 3" })
			things.Add(unlockables[n]);
		unlockManager.unlockThings = things.ToArray();

		BuildHints(gamePlay, gm);
	}

	// Three trays, tags "0".."2", each taking the plate kind its order wants.
	static void BuildTrays(GameObject kitchen, GameManager gm, AudioSource sound)
	{
		var trays = Obj("Trays", kitchen);
		var manager = Add<PlateManager>(trays);
		manager.gameManager = gm;
		manager.platePlacements = new GameObject[3];
		gm.plateManager = manager;
		for (int i = 0; i < 3; i++)
		{
			float x = -300f + 300f * i, y = 120f;
			var tray = Img("Tray " + (i + 1), trays, "Tray Highlight");
			tray.enabled = false;
			var go = tray.gameObject;
			go.tag = i.ToString();
			At(go, x, y);
			Add<ItemSpecifications>(go);
			Box(go, 160f, 160f);
			Add<TriggerScript>(go);

			var places = Obj("Item Places", go);
			At(places, x, y);
			var placement = Add<PlatePlacement>(go);
			placement.plateManager = manager;
			placement.platePlacementItem = new GameObject[4];
			for (int k = 0; k < 4; k++)
			{
				placement.platePlacementItem[k] = Obj("Plate Place " + k, places);
				At(placement.platePlacementItem[k], x - 30f + 20f * k, y + 20f - 15f * k);
			}
			placement.espetadaPlacementItems = new GameObject[5];
			for (int k = 0; k < 5; k++)
			{
				placement.espetadaPlacementItems[k] = Obj("Espetada Place " + k, places);
				At(placement.espetadaPlacementItems[k], x - 40f + 20f * k, y + 30f - 15f * k);
			}
			var platePlace = Obj("Plate Place", go);
			At(platePlace, x, y);
			placement.highlightImages = new[] { Spr("Plate Highlight"), Spr("Espetada Plate Highlight") };
			placement.platePlaceSound = Sound("Plate Place");
			placement.platePlaceSource = sound;
			manager.platePlacements[i] = go;
		}
	}

	// Twelve grills: vegetables, steaks, espetada. The purchasable ones start locked (lock
	// image shown, collider off). A locked espetada grill is named "<name> Stand" and its lock
	// is a child that carries the name: buying it turns on the collider of the lock's parent.
	static void BuildGrills(GameObject kitchen, GameManager gm, GameObject bin, AudioSource sound)
	{
		var grillsObj = Obj("Grills", kitchen);
		var manager = Add<GrillManager>(grillsObj);
		manager.gameManager = gm;
		gm.grillManager = manager;
		var all = new List<GameObject>();
		string[] purchasable = { "Vege Grid 3", "Steak Grid 3", "Steak Grid 4", "Steak Grid 5", "Steak Grid 6", "Espetada Grill 2", "Espetada Grill 3" };

		void MakeGrill(string name, int kind, float x, float y)
		{
			bool locked = System.Array.IndexOf(purchasable, name) >= 0;
			var image = Img(kind == 2 && locked ? name + " Stand" : name, grillsObj, kind == 2 ? "Espetada Grill Glow" : "Locked Grill");
			var go = image.gameObject;
			At(go, x, y);
			image.enabled = locked && kind != 2;
			Add<ItemSpecifications>(go).isGrill = true;
			Box(go, 110f, 110f).enabled = !locked;
			Add<GrillTriggerScript>(go);

			var place = Obj("Place", go);
			At(place, x, y);
			Img("Smoke", place, "Smoke").gameObject.SetActive(false);
			Img("Burn Smoke", place, "Burn Smoke").gameObject.SetActive(false);
			var text = Img("Cook Text", place, "Cooked Text").gameObject;
			Anim(text, go.name);
			text.SetActive(false);
			Img("Glow", place, "Grill Glow").gameObject.SetActive(false);

			var grill = Add<Grill>(go);
			grill.grillManager = manager;
			grill.vegiGrill = kind == 0;
			grill.steakGrill = kind == 1;
			grill.espetadaGrill = kind == 2;
			grill.trash = bin;
			grill.positionObject = bin;
			grill.imagesForAnimCook = new[] { Spr("Cooked Text"), Spr("Burnt Text") };
			grill.trashLids = new[] { Spr("Bin Closed"), Spr("Bin Open") };
			grill.vegSound = Sound("Vegetable Sizzle");
			grill.espSound = Sound("Espetada Sizzle");
			grill.steakSound = Sound("Steak Sizzle");
			grill.cookSound = Sound("Cooked");
			grill.burnSound = Sound("Burnt");
			grill.grillSource = sound;

			if (locked)
			{
				var lockGo = go;
				if (kind == 2)
				{
					lockGo = Img(name, go, "Locked Grill").gameObject;
					At(lockGo, x, y);
					Add<ItemSpecifications>(lockGo).isGrill = true;
					Add<Grill>(lockGo).espetadaGrill = true;
				}
				var unlock = Add<UnlockThings>(lockGo);
				unlock.unlockThingsManager = gm.unlockThingManager;
				unlock.popUpSound = Sound("Pop Up");
				unlock.itemUnlockSound = Sound("Item Unlock");
				unlock.popUpSource = sound;
				unlockables[name] = lockGo;
			}
			all.Add(go);
		}

		for (int i = 0; i < 3; i++)
			MakeGrill(vegeGrills[i], 0, -100f + 150f * i, -100f);
		for (int i = 0; i < 6; i++)
			MakeGrill(steakGrills[i], 1, -600f + 150f * (i % 3), i < 3 ? -100f : -250f);
		for (int i = 0; i < 3; i++)
			MakeGrill(espetadaGrills[i], 2, -100f + 150f * i, -250f);
		manager.grills = all.ToArray();
	}

	// The purchase dialogue of a locked grill: OK buys it, Not Now closes; the pop-down clip hides it.
	static void BuildPurchaseDialogue(GameObject canvas, GameManager gm, AudioSource sound)
	{
		var manager = gm.unlockThingManager;
		var holder = Obj("Purchase Dialogue", canvas, active: false);
		var dialogue = Img("Purchase Pop up", holder, "Purchase Pop up").gameObject;
		var anim = Anim(dialogue, "Purchase Pop up");
		Clip(anim, "Purchase Pop down", 0.5f, ("hideText", 0.5f));
		Add<TextAnimationScript>(dialogue).textForAnim = holder;
		Txt("Message", dialogue, "");
		Btn("OK", dialogue, manager.clockOnOk);
		Btn("Not Now", dialogue, manager.clickOnNotNow);
		manager.purchaseDialogue = dialogue;
	}

	// Tutorial hints (Totorial): images beside their targets, shown only in play.
	static void BuildHints(GameObject gamePlay, GameManager gm)
	{
		var hints = Obj("Hints", gamePlay);
		GameObject Hint(string name, float x, float y)
		{
			var go = Img(name, hints, "Hand").gameObject;
			At(go, x, y);
			return go;
		}
		var t = gm.totrial;
		t.platePlaceHint = Hint("Plate Hint", -600f, -340f);
		t.steakHint = Hint("Steak Hint", -300f, -340f);
		t.vegiHint = Hint("Vegetable Hint", 0f, -340f);
		t.espetadaHint = Hint("Espetada Hint", 50f, -180f);
		t.vegiCookHint = Hint("Vegetable Cook Hint", -100f, -30f);
		t.steakCookHint = Hint("Steak Cook Hint", -600f, -30f);
		t.vegiBurnHint = Hint("Vegetable Burn Hint", 780f, -340f);
		t.steakBurnHint = Hint("Steak Burn Hint", 780f, -340f);
		t.bowlHint = Hint("Bowl Hint", 470f, -180f);
	}
}
