using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

// The fast-food kitchen's counter, as the Inspector would have set it: plate slots, grills, fryer,
// drink machines and glasses, the counter items, the bin, the lockable items with their purchase
// dialogue, and the tutorial hints. World positions are screen units (the orders sit at y 900);
// every box is big enough that a dragged item (20 units above the pointer) overlaps its target,
// and no two boxes that react to each other overlap at rest.
// Layout of what the scripts reach by index:
//   Burger Slot n (PlatePlacementFF, tag = index in PlateManagerFF.plates): children 0..5 where a
//     burger's parts sit; a locked slot adds 6 the lock, 7 the hand, 8 the "NEW" text
//     (UnlockThingsFF). Hot Dog Slot n: children 0..3 the parts; locked: 4 lock, 5 hand, 6 text.
//   Grill n: child 0 where the patty or sausage cooks (GrillFF); locked: 1 lock, 2 hand, 3 text.
//   <Item> Place (a lockable counter item, UnlockThingsFF price50): child 0 the item itself
//     (ItemDragFF), 1 the lock, 2 the hand, 3 the "NEW" text.
//   Plate Hint, Burger Hint, Hot Dog Hint, Patty Hint, Sausage Hint (in "Hints"): child 0 the hand
//     (TotrialFF; TappingOnItemFF hides it). The counter plate has no children (PlateFF orders the
//     parts on it by sibling index).
//   Patty, Sausage: children 0 and 1 the ribbons (PlateFF drops both in the bun).
//   Fryer: 0 the fries (their own child 0 the frying shade), 1 raw fries, 2 frying fries, 3 the
//     oil shade, 4 the fryer hint whose child 0 is the hand (FriesFF, TotrialFF).
//   Drink Machine n: child 0 the pouring stream, child 1 the fill (ColdDrinkFF).
//   cake plate: child 0 the cake (CakeController).
//   Purchase Cover: child 0 the dialogue, whose child 0 is the price line (UnlockThingsFF).
public static partial class FastFoodScene
{
	static readonly string[] plateSlotNames = { "Burger Slot 1", "Burger Slot 2", "Burger Slot 3", "Hot Dog Slot 1", "Hot Dog Slot 2", "Hot Dog Slot 3" };

	public static void BuildKitchen(GameObject canvas, FFGameManager gm)
	{
		var camera = gm.camera;
		var kitchen = Obj("Kitchen", canvas);
		var sound = Audio("Kitchen Sound", kitchen);
		// The unlock hands use a tween on this object as their timer.
		var dumy = Obj("Dumy", kitchen);

		var table = Add<TableManagerFF>(kitchen);
		table.ffGameManager = gm;
		gm.tableManagerFF = table;

		var unlockManager = Add<UnlockThingsManagerFF>(kitchen);
		unlockManager.ffGameManager = gm;
		unlockManager.popDownSound = Sound("Pop Down");
		unlockManager.popDownSource = sound;
		gm.unlockThingsManagerFF = unlockManager;
		var lockables = new Dictionary<string, GameObject>();

		var totorial = Add<TotrialFF>(kitchen);
		gm.totorialFF = totorial;

		// Tapped copies and dragged items live in these two layers (the drag layer is drawn last).
		var cooking = Obj("Cooking", kitchen);
		var dragged = Obj("Dragged Items", kitchen);

		// The lock, hand and "NEW" text that UnlockThingsFF shows, after the children it reaches below them.
		UnlockThingsFF Lockable(GameObject go)
		{
			var pos = go.transform.position;
			Img("Lock", go, "Lock");
			var hand = Img("Hand", go, "Hand 1").gameObject;
			At(hand, pos.x + 40f, pos.y - 40f);
			hand.SetActive(false);
			var newText = Txt("New", go, "NEW").gameObject;
			At(newText, pos.x, pos.y + 60f);
			Anim(newText, "New Item");
			newText.SetActive(false);
			var unlock = Add<UnlockThingsFF>(go);
			unlock.unlockThingsManagerFF = unlockManager;
			unlock.dumy = dumy;
			unlock.hands = new[] { Spr("Hand 1"), Spr("Hand 2") };
			unlock.popUpSound = Sound("Pop Up");
			unlock.itemUnlockSound = Sound("Item Unlock");
			unlock.itemAppear = Sound("Item Appear");
			unlock.popUpSource = sound;
			lockables[go.name] = go;
			return unlock;
		}

		ItemDragFF Draggable(GameObject go, bool moveable)
		{
			var drag = Add<ItemDragFF>(go);
			drag.isMoveable = moveable;
			drag.camera = camera;
			drag.tableManagerFF = table;
			drag.parent = dragged;
			return drag;
		}

		// A tutorial hint: a holder whose child 0 is the hand (TotrialFF shows or hides child 0).
		var hints = Obj("Hints", kitchen);
		GameObject Hint(string name, GameObject parent, float x, float y)
		{
			var holder = Obj(name, parent);
			At(holder, x, y);
			var hand = Img("Hand", holder, "Hand 1").gameObject;
			At(hand, x + 30f, y + 60f);
			hand.SetActive(false);
			return holder;
		}

		// ---- plate slots: burger 0..2, hot dog 3..5 (tags are the indexes); the third of each is bought ----
		var slots = Obj("Plate Slots", kitchen);
		var plateManager = Add<PlateManagerFF>(slots);
		plateManager.ffGameManager = gm;
		plateManager.plates = new GameObject[6];
		gm.plateManagerFF = plateManager;
		var platesWithBun = Obj("Plates", slots);
		for (int i = 0; i < 6; i++)
		{
			bool burger = i < 3, locked = i == 2 || i == 5;
			float x = burger ? 250f + 200f * i : 950f + 200f * (i - 3), y = 620f;
			var slotImage = Img(plateSlotNames[i], slots, "Locked Plate Slot");
			slotImage.enabled = locked;
			var slot = slotImage.gameObject;
			slot.tag = i.ToString();
			At(slot, x, y);
			var placement = Add<PlatePlacementFF>(slot);
			int parts = burger ? 6 : 4;
			var places = new GameObject[parts];
			for (int k = 0; k < parts; k++)
			{
				places[k] = Obj((burger ? "Burger Place " : "Hot Dog Place ") + (k + 1), slot);
				At(places[k], x, y + 8f * k);
			}
			placement.plateManagerFF = plateManager;
			placement.parentForPlate = platesWithBun;
			placement.burgerItemAdjustment = burger ? places : new GameObject[0];
			placement.hotDogItemAdjustment = burger ? new GameObject[0] : places;
			placement.isBugerPlate = burger;
			placement.isHotDogPlate = !burger;
			placement.itemUnlock = true;
			// A locked slot counts as taken until it is bought.
			placement.isPlatePlaced = locked;
			placement.hotDogSprite = Spr("Hot Dog Plate");
			placement.itemPlaceSound = Sound("Plate Place");
			placement.itemPlaceSource = sound;
			if (locked)
			{
				var unlock = Lockable(slot);
				unlock.plates = true;
				unlock.price60 = true;
			}
			plateManager.plates[i] = slot;
		}
		platesWithBun.transform.SetAsLastSibling();

		// ---- grills: 1 and 2 open, 3 and 4 bought ----
		var bin = Img("Bin", kitchen, "Bin Closed").gameObject;
		At(bin, 1750f, 250f);
		var grillsGo = Obj("Grills", kitchen);
		var grillManager = Add<GrillManagerFF>(grillsGo);
		grillManager.ffGameManager = gm;
		grillManager.grills = new GameObject[4];
		gm.grillManagerFF = grillManager;
		for (int i = 0; i < 4; i++)
		{
			bool locked = i >= 2;
			var grillGo = Img("Grill " + (i + 1), grillsGo, "Grill").gameObject;
			At(grillGo, 250f + 170f * i, 430f);
			Obj("Cooking Spot", grillGo);
			var grill = Add<GrillFF>(grillGo);
			grill.grillManagerFF = grillManager;
			grill.trash = bin;
			grill.itemPlaceSound = Sound("Grill Sizzle");
			grill.cookSound = Sound("Cooked");
			grill.burnSound = Sound("Burnt");
			grill.grillSource = sound;
			// A locked grill counts as busy until it is bought.
			grill.isFilled = locked;
			if (locked)
				Lockable(grillGo).price100 = true;
			grillManager.grills[i] = grillGo;
		}

		// ---- the fryer and its fries ----
		var fryer = Img("Fryer", kitchen, "Fryer").gameObject;
		At(fryer, 1100f, 430f);
		var fries = Img("Fries", fryer, "Fries Basket").gameObject;
		fries.tag = "0";
		var friesShade = Img("Frying Shade", fries, "Fries Shade");
		friesShade.color = new Color(1f, 1f, 1f, 0f);
		var friesSpec = Add<ItemSpecificationsFF>(fries);
		friesSpec.name = "F-1";
		friesSpec.isFries = true;
		Draggable(fries, false);
		Box(fries, 100f, 80f);
		Img("Raw Fries", fryer, "Raw Fries");
		Img("Frying Fries", fryer, "Frying Fries").enabled = false;
		Img("Oil Shade", fryer, "Oil Shade").gameObject.SetActive(false);
		var fryerHint = Hint("Fryer Hint", fryer, 1100f, 430f);
		var friesFF = Add<FriesFF>(fryer);
		friesFF.ffGameManager = gm;
		friesFF.fries = new[] { Spr("Fries Basket"), Spr("Cooked Fries") };
		friesFF.itemPlaceSound = Sound("Fries Drop");
		friesFF.cookedFries = Sound("Fries Cooked");
		friesFF.itemPlaceSource = sound;
		Add<TransitionScale>(fryer);
		gm.friesFF = friesFF;
		table.fries = new[] { fries };

		// ---- the cake: dragged straight onto the order that wants it ----
		var cake = Img("cake plate", kitchen, "Cake Plate").gameObject;
		At(cake, 1400f, 430f);
		var cakeController = Add<CakeController>(cake);
		cakeController.cakeImage = Img("Cake", cake, "Cake");
		Box(cake, 100f, 100f);

		// ---- drinks: two machines, each filling the glass below it; both glasses are bought ----
		var drinks = Obj("Drinks", kitchen);
		var drinkManager = Add<ColdDrinkManagerFF>(drinks);
		drinkManager.ffGameManager = gm;
		drinkManager.coldDrinks = new GameObject[2];
		drinkManager.glassPlaces = new GameObject[2];
		gm.coldDrinkManagerFF = drinkManager;
		for (int i = 0; i < 2; i++)
		{
			float x = 1600f + 180f * i;
			var place = Obj("Glass " + (i + 1) + " Place", drinks);
			At(place, x, 560f);
			var glass = Img("Glass " + (i + 1), place, "Glass").gameObject;
			glass.tag = i.ToString();
			var spec = Add<ItemSpecificationsFF>(glass);
			spec.name = "D-1";
			spec.isColdDrink = true;
			// Locked: UnlockThingsFF turns the drag on when the glass is bought.
			Draggable(glass, false).enabled = false;
			Box(glass, 80f, 100f);
			Anim(glass, "Coin Bar");
			var unlock = Lockable(place);
			unlock.price50 = true;
			unlock.randomNumberForOrder = i == 0 ? 11 : 0;

			var machine = Img("Drink Machine " + (i + 1), drinks, "Drink Machine").gameObject;
			At(machine, x, 680f);
			var stream = Img("Pouring", machine, "Pour 1").gameObject;
			Add<PouringImages>(stream).images = new[] { Spr("Pour 1"), Spr("Pour 2") };
			stream.SetActive(false);
			Img("Fill", machine, "Drink Fill").fillAmount = 0f;
			var drink = Add<ColdDrinkFF>(machine);
			drink.coldDrinkManagerFF = drinkManager;
			drink.dumy = Obj("Dumy", machine);
			drink.glassToBeFilled = glass;
			drink.drinkFillSound = Sound("Drink Fill");
			drink.drinkFillSource = sound;
			// A locked glass's machine waits; UnlockThingsManagerFF.fillGlass wakes it.
			machine.SetActive(false);
			drinkManager.coldDrinks[i] = machine;
			drinkManager.glassPlaces[i] = place;
		}

		// ---- the counter: tapped items (a copy goes to a slot, plate or grill) and dragged toppings ----
		var counter = Obj("Counter", kitchen);
		GameObject Item(string name, string code, float x, GameObject parent)
		{
			var go = Img(name, parent, name).gameObject;
			At(go, x, 220f);
			Add<ItemSpecificationsFF>(go).name = code;
			return go;
		}
		// A tapped item; its hint holder (for TotrialFF) sits in "Hints", named "<item> Hint".
		GameObject Tapped(GameObject go)
		{
			var tap = Add<TappingOnItemFF>(go);
			tap.ffGameManager = gm;
			tap.parent = cooking;
			var pos = go.transform.position;
			var holder = Hint(go.name.Replace(" Bun", "") + " Hint", hints, pos.x, pos.y);
			tap.hint = holder.transform.GetChild(0).gameObject;
			return holder;
		}

		var plate = Item("Plate", "Plate", 150f, counter);
		plate.GetComponent<ItemSpecificationsFF>().isPlate = true;
		totorial.plate = Tapped(plate);
		var plateFF = Add<PlateFF>(plate);
		plateFF.tableManagerFF = table;
		plateFF.cameraForItemDrag = camera;
		plateFF.itemPlaceSound = Sound("Item Place");
		plateFF.saucePlaceSound = Sound("Sauce");
		plateFF.itemPlaceSource = sound;
		Add<PlateTriggerScriptFF>(plate);
		Anim(plate, "Plate Appear");

		var burgerBun = Item("Burger Bun", "B-D", 300f, counter);
		var burgerBunSpec = burgerBun.GetComponent<ItemSpecificationsFF>();
		burgerBunSpec.isBuger = true;
		burgerBunSpec.cookImage = Spr("Burger Bun Top");
		totorial.burger = Tapped(burgerBun);

		var hotDogBun = Item("Hot Dog Bun", "B-H", 450f, counter);
		var hotDogBunSpec = hotDogBun.GetComponent<ItemSpecificationsFF>();
		hotDogBunSpec.isHotDog = true;
		hotDogBunSpec.cookImage = Spr("Hot Dog Bun Top");
		totorial.hotDog = Tapped(hotDogBun);

		var hintOf = new Dictionary<string, GameObject>();
		GameObject Meat(string name, string code, float x)
		{
			var go = Item(name, code, x, counter);
			go.GetComponent<Image>().sprite = Spr("Raw " + name);
			var spec = go.GetComponent<ItemSpecificationsFF>();
			spec.isPatty = name == "Patty";
			spec.isSausage = name == "Sausage";
			spec.cookImage = Spr("Cooked " + name);
			spec.bunMeatImage = Spr(name + " In Bun");
			spec.burnImage = Spr("Burnt " + name);
			hintOf[name] = Tapped(go);
			Img("Ribbon Left", go, "Ribbon");
			Img("Ribbon Right", go, "Ribbon");
			// Moves only once the grill has cooked it.
			Draggable(go, false);
			Box(go, 80f, 80f);
			return go;
		}
		Meat("Patty", "P-1", 600f);
		Meat("Sausage", "S-1", 750f);

		// Toppings and ketchup: a copy is dragged; all four are bought (price 50) before they move.
		var toppings = new List<GameObject>();
		foreach (var (name, code, x) in new[] { ("Lettuce", "L-1", 950f), ("Tomato", "T-1", 1100f), ("Cheese", "C-1", 1250f), ("Ketchup", "K-1", 1400f) })
		{
			var place = Obj(name + " Place", counter);
			At(place, x, 220f);
			var item = Item(name, code, x, place);
			var spec = item.GetComponent<ItemSpecificationsFF>();
			spec.isCooked = true;
			Draggable(item, true).enabled = false;
			Box(item, 80f, 80f);
			var anim = Anim(item, "Coin Bar");
			if (name == "Ketchup")
			{
				spec.isKatchup = true;
				spec.cookImage = Spr("Ketchup On Hot Dog");
				// PlateFF plays the clip named after the plate (= its slot); at its end the dropped
				// bottle copy is gone (its ItemDragFF's delete), the sauce copy stays on the plate.
				foreach (var slotName in plateSlotNames)
					Clip(anim, slotName, 0.5f, ("waitForDelete", 0.5f));
			}
			else
			{
				spec.isVegitable = true;
			}
			var unlock = Lockable(place);
			unlock.price50 = true;
			toppings.Add(place);
		}
		for (int t = 0; t < 3; t++)
			toppings[t].transform.GetChild(0).tag = (t + 2).ToString();
		toppings[3].GetComponent<UnlockThingsFF>().randomNumberForOrder = 8;
		toppings[0].GetComponent<UnlockThingsFF>().randomNumberForOrder = 13;
		toppings[1].GetComponent<UnlockThingsFF>().randomNumberForOrder = 15;
		toppings[2].GetComponent<UnlockThingsFF>().randomNumberForOrder = 18;

		// ---- the bin: a dropped cooked or burnt item or a plate is thrown away for 10 coins ----
		bin.transform.SetAsLastSibling();
		Add<ItemSpecificationsFF>(bin);
		Box(bin, 150f, 150f);
		var trash = Add<TrashFF>(bin);
		trash.ffGameManager = gm;
		trash.trashLids = new[] { Spr("Bin Open"), Spr("Bin Closed") };
		trash.itemPlaceSound = Sound("Trash");
		trash.itemPlaceSource = sound;
		var goldCut = Txt("Trash Cost", kitchen, "-" + Constants.trashedCoins);
		At(goldCut.gameObject, 1750f, 350f);
		Add<TransitionAlpha>(goldCut.gameObject);
		goldCut.gameObject.SetActive(false);
		trash.goldCut = goldCut.gameObject;
		gm.trashFF = trash;

		// ---- tutorial: the counter items' hints, the fryer's, and the hands after a bun tap ----
		totorial.patty = hintOf["Patty"];
		totorial.sausage = hintOf["Sausage"];
		totorial.fryer = fryerHint;
		gm.pattyHand = Img("Patty Hand", hints, "Hand 1").gameObject;
		At(gm.pattyHand, 630f, 300f);
		gm.pattyHand.SetActive(false);
		gm.sasuageHand = Img("Sausage Hand", hints, "Hand 1").gameObject;
		At(gm.sasuageHand, 780f, 300f);
		gm.sasuageHand.SetActive(false);

		hints.transform.SetAsLastSibling();
		cooking.transform.SetAsLastSibling();
		dragged.transform.SetAsLastSibling();

		// ---- unlocks: those that open more orders first, in the order the orders list needs them ----
		unlockManager.unlockThings = new[]
		{
			lockables["Ketchup Place"], lockables["Glass 1 Place"], lockables["Lettuce Place"], lockables["Tomato Place"],
			lockables["Cheese Place"], lockables["Glass 2 Place"], lockables["Grill 3"], lockables["Grill 4"],
			lockables["Burger Slot 3"], lockables["Hot Dog Slot 3"],
		};
		// Level n (index) makes these available: they show their lock hint and can be bought.
		string[] byLevel = { null, "Ketchup Place", "Glass 1 Place", "Lettuce Place", "Burger Slot 3", "Tomato Place",
			"Grill 3", "Cheese Place", "Glass 2 Place", "Hot Dog Slot 3", "Grill 4" };
		for (int l = 1; l < byLevel.Length; l++)
			gm.levelManagerFF.levels[l].GetComponent<LevelFF>().itemsForUnlock = new[] { lockables[byLevel[l]] };

		// ---- the purchase dialogue: OK buys the tapped item, Not now closes ----
		var cover = Obj("Purchase Cover", canvas, active: false);
		var dialogue = Img("Purchase Dialogue", cover, "Purchase Dialogue").gameObject;
		Anim(dialogue, "Purchase Pop up shop", "Purchase Pop down");
		Txt("Message", dialogue);
		Btn("OK", dialogue, unlockManager.clockOnOk);
		Btn("Not now", dialogue, unlockManager.clickOnNotNow);
		unlockManager.purchaseDialogue = dialogue;
	}
}
