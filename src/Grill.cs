/*
 * Drives one grill slot: a dropped item is locked in place and, when its kind matches the grill's
 * kind flag, goes through a timed cook, a pick window and a burn. Each kind follows the same chain
 * of countdown coroutine, cooked handler, waitForPick, burn handler and doAutoTrashIfOn. Coroutine
 * handles are kept in per-kind arrays so later steps can stop earlier ones. Countdowns fade a
 * cooked overlay in by raising its alpha once per second, while smoke, glow pulses and a text
 * badge are cloned from template children under the grill's first child. Steaks cook in two phases
 * split by a sprite flipbook and are drawn through a copy of the item. Every coroutine reads the
 * single field itemOnGrillForCook when it resumes, and the arrays exist only after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Grill : MonoBehaviour
{
    /// <summary>
    /// Receives the cooked and burn notifications and supplies the isAutoTrash setting read by
    /// doAutoTrashIfOn.
    /// </summary>
    public GrillManager grillManager;

    /// <summary>
    /// The one item this grill tracks. Coroutines read it when they resume instead of capturing it,
    /// so reassigning it redirects any pending timer to the new item.
    /// </summary>
    public GameObject itemOnGrillForCook;
    /// <summary>
    /// Only the latest smoke clone is kept; doOnBurnSmoke destroys it before making the burn smoke.
    /// </summary>
    public GameObject smokeClone;
    /// <summary>
    /// For steaks, the visible copy of the item made by createClonesForRestrictTouch; its child 0
    /// carries the glow sprite and its child 1 the fading cooked overlay.
    /// </summary>
    public GameObject transparentForSteakImageTouch;
    /// <summary>
    /// Badge cloned from the grill's third template child by makeCloneForTextAnimation and later
    /// animated for cook or burn.
    /// </summary>
    public GameObject animTextClone;
    /// <summary>
    /// Its Image is swapped to trashLids[1] while an item is auto-trashed and back to trashLids[0]
    /// once that item is destroyed.
    /// </summary>
    public GameObject trash;
    /// <summary>
    /// Position the burned item is tweened to during auto trash.
    /// </summary>
    public GameObject positionObject;

    /// <summary>
    /// Slots: 0 cooking countdown, 1 pick timer, 2 delayed smoke.
    /// </summary>
    public Coroutine[] vegeCoroutines;
    /// <summary>
    /// Slots: 0 cooking countdown, 1 pick timer, 2 delayed smoke, 3 glow fading out, 4 glow fading
    /// in.
    /// </summary>
    public Coroutine[] steakCoroutines;
    /// <summary>
    /// Slots: 0 cooking countdown, 1 pick timer, 2 grill glow fading out, 3 grill glow fading in, 4
    /// delayed smoke.
    /// </summary>
    public Coroutine[] espetadaCoroutines;

    /// <summary>
    /// An item cooks only when its own kind flag and the matching flag here are both true.
    /// </summary>
    public bool vegiGrill;
    public bool steakGrill;
    public bool espetadaGrill;
    /// <summary>
    /// Set on every drop, even when no cooking starts; cleared by auto trash.
    /// </summary>
    public bool isFilled;
    /// <summary>
    /// True while a steak countdown loop runs; cleared when the steak finishes cooking, burns or is
    /// trashed.
    /// </summary>
    public bool isSteakCooking;
    /// <summary>
    /// Set when an item becomes cooked. waitForPick burns the item only if this is still true when
    /// the pick window ends.
    /// </summary>
    public bool cookFlag;

    /// <summary>
    /// Index of the next steak flipbook frame.
    /// </summary>
    public int animationimageCounter;
    /// <summary>
    /// Steak phase: 0 during the first countdown, 1 after the flipbook, when the second countdown
    /// also fades the overlay in.
    /// </summary>
    public int animationCounter;

    /// <summary>
    /// Remaining seconds of the current steak countdown.
    /// </summary>
    public float timeOfGrill;
    /// <summary>
    /// Alpha accumulated on a 0 to 255 scale by changeOpacityOfImage; reset to 0 before each fade.
    /// </summary>
    public float opacityRatioTochangeImage;
    /// <summary>
    /// Alpha of the pulsing glow, shared by the steak glow and the espetada grill glow chains.
    /// </summary>
    public float opacityOfGlowImage = 0.75f;

    /// <summary>
    /// [0] is true during the fading-out half of the steak glow pulse and [1] during the fading-in
    /// half.
    /// </summary>
    public bool[] glowImageSteak;
    /// <summary>
    /// The same two half flags for the espetada grill glow.
    /// </summary>
    public bool[] OpacityOfEspetadaGrill;


    //Sprites
    public Sprite[] imagesForAnimCook,trashLids;

    // Sound Clips
    public AudioClip vegSound;
    public AudioClip espSound;
    public AudioClip steakSound;
    public AudioClip cookSound;
    public AudioClip burnSound;

    /// <summary>
    /// Every sound is played as a one-shot on this source and only while isSoundOn is true.
    /// </summary>
    public AudioSource grillSource;

    /// <summary>
    /// Read once in Start, so a changed preference takes effect only on the next Start.
    /// </summary>
    public bool isSoundOn;

    private void Start()
    {
        // A missing preference counts as 1, so sound is on by default; any other stored value
        // turns it off.
        int soundSource = PlayerPrefs.GetInt(Constants.soundSource, 1);

        if (soundSource == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

        // The arrays are created here, so ItemOnGrill must not run before Start; sizes match the
        // slot lists on the fields.
        vegeCoroutines = new Coroutine[3];

        steakCoroutines = new Coroutine[5];

        espetadaCoroutines = new Coroutine[5];

        glowImageSteak = new bool[2];

        OpacityOfEspetadaGrill = new bool[2];
    }

    /// <summary>
    /// Snaps the item to the grill's first child, makes it non-draggable and marks it as on this
    /// grill. It then starts the cook chain for its kind. If the kind matches none of this grill's
    /// flags, the item stays locked and isFilled is set, but no coroutine starts.
    /// </summary>
    public void ItemOnGrill(GameObject dropedItem)
    {
        isFilled = true;

        dropedItem.GetComponent<ItemSpecifications>().grillOccupy = transform.tag;

        dropedItem.transform.position = transform.GetChild(0).transform.position;

        dropedItem.GetComponent<ItemDrag>().isMoveable = false;

        dropedItem.GetComponent<ItemSpecifications>().isItemOnGrill = true;

        dropedItem.GetComponent<ItemSpecifications>().canDoChangesOnStove = false;

        dropedItem.GetComponent<ItemDrag>().positionObject = this.gameObject;

        // The kinds are tested in the order vegetable, steak, espetada, so an item flagged as more
        // than one kind takes the first matching branch.
        if (dropedItem.GetComponent<ItemSpecifications>().isVegetable && transform.GetComponent<Grill>().vegiGrill)
        {
            if (isSoundOn)
            {
                grillSource.PlayOneShot(vegSound, 1f);
            }

            beginCookingVege(dropedItem);
        }
        else if (dropedItem.GetComponent<ItemSpecifications>().isSteak && transform.GetComponent<Grill>().steakGrill)
        {
            if (isSoundOn)
            {
                grillSource.PlayOneShot(steakSound, 1f);
            }

            beginCookingSteak(dropedItem);
        }
        else if (dropedItem.GetComponent<ItemSpecifications>().isBBQ && transform.GetComponent<Grill>().espetadaGrill)
        {
            if (isSoundOn)
            {
                grillSource.PlayOneShot(espSound, 1f);
            }

            beginCookingEspetada(dropedItem);
        }
    }

    //Vegitable Functions

    public void beginCookingVege(GameObject dropedItem)
    {
        // Vegetable setup: the item's child 0 becomes the cooked overlay, sized to the cooked
        // sprite, with the fade total reset to zero.
        PlayerPrefs.SetInt(Constants.vegiTotrial, 1);

        itemOnGrillForCook = dropedItem;

        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().enabled = true;

        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().cookedImage;

        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

        opacityRatioTochangeImage = 0f;

        // StartCoroutine runs the body up to its first yield at once, so the overlay alpha is set
        // within this call. With a 3 second countdown the added ratios are 255/3, 255/2 and 255/1,
        // giving alpha 0.33, 0.83 and 1.83, so the fade speeds up toward the end.
        vegeCoroutines[0] = StartCoroutine(startCooking(Constants.cookingTimeOfVegitable));

        // Smoke appears 3 seconds after the drop, independently of the countdown.
        vegeCoroutines[2] = StartCoroutine(doOnSmoke(3f));
    }

    /// <summary>
    /// The overlay is hidden and the cooked sprite moves onto the item's own Image, then the pick
    /// window starts.
    /// </summary>
    public void vegeItemIsCooked()
    {
        grillManager.startCookVegiTot();

        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().enabled = false;

        itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().cookedImage;

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isCooked = true;

        grillManager.ItemHasBeenCookedGrM(itemOnGrillForCook);

        Animation anim_Handler = itemOnGrillForCook.GetComponent<Animation>();

        // The clip state is looked up by this grill object's name, so each grill's name must match
        // a clip on the item's Animation component.
        string anim_Name = anim_Handler[transform.name].name;

        anim_Handler.Play(anim_Name);

        cookFlag = true;

        if (isSoundOn)
        {
            grillSource.PlayOneShot(cookSound, 1f);
        }

        vegeCoroutines[1] = StartCoroutine(waitForPick(Constants.PickTimeOfVegitable));
    }

    /// <summary>
    /// Reached from waitForPick when the pick window runs out. It turns cooked into burned before
    /// calling doAutoTrashIfOn, because that method acts only on burned items.
    /// </summary>
    public void BurnVegeItem()
    {
        grillManager.startBurnVegiTot();

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isCooked = false;

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned = true;

        itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().burnedSprite;


        doOnBurnSmoke();

        if (isSoundOn)
        {
            grillSource.PlayOneShot(burnSound, 1f);
        }

        doAutoTrashIfOn();
    }

    //Steak Functions

    public void beginCookingSteak(GameObject dropedItem)
    {
        // Order matters here: the touch copy must exist before createClonesForGlowSteak and the
        // fades write to its children.
        PlayerPrefs.SetInt(Constants.steakTotrial, 1);

        itemOnGrillForCook = dropedItem;

        createClonesForRestrictTouch(itemOnGrillForCook);

        // This grill child stays shown for the whole steak cook and is hidden again by
        // BurnSteakItem.
        transform.GetChild(0).GetChild(3).gameObject.SetActive(true);

        createClonesForGlowSteak();

        steakCoroutines[2] = StartCoroutine(doOnSmoke(2f));

        opacityRatioTochangeImage = 0f;

        // Starts the glow pulse that alternates halves until it is stopped or the steak burns or
        // is destroyed.
        changeOpacityOfGlowImage(2f);

        makeCloneForTextAnimation();

        // First phase: while animationCounter is 0, this countdown does not fade the overlay and
        // ends in the flipbook.
        steakCoroutines[0] = StartCoroutine(startSteakCooking(Constants.cookingfTimeOfSteak));
    }

    /// <summary>
    /// Second-phase end: the overlay is hidden and the copy shows the cooked sprite, then the
    /// badge, sound and pick window follow.
    /// </summary>
    public void steakItemIsCooked()
    {
        grillManager.startCookSteakTot();

        transparentForSteakImageTouch.transform.GetChild(1).GetComponent<Image>().enabled = false;

        opacityRatioTochangeImage = 0f;

        // The cooked sprite comes from the original item's ItemSpecifications, while BurnSteakItem
        // reads the burned sprite from the copy's own ItemSpecifications.
        transparentForSteakImageTouch.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().cookedImage;

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isCooked = true;

        grillManager.ItemHasBeenCookedGrM(itemOnGrillForCook);

        runCookAnimation();

        cookFlag = true;

        if (isSoundOn)
        {
            grillSource.PlayOneShot(cookSound, 1f);
        }

        steakCoroutines[1] = StartCoroutine(waitForPick(Constants.pickTimeOfSteak));
    }

    /// <summary>
    /// Marks the steak burned and shows the burned sprite on the copy. It also ends the glow pulse
    /// and the grill child shown during cooking.
    /// </summary>
    public void BurnSteakItem()
    {
        grillManager.startBurnSteakTot();

        isSteakCooking = false;

        transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().enabled = false;

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isCooked = false;

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned = true;

        transparentForSteakImageTouch.GetComponent<Image>().sprite = transparentForSteakImageTouch.GetComponent<ItemSpecifications>().burnedSprite;

        transform.GetChild(0).GetChild(3).gameObject.SetActive(false);

        runBurnAnimation();
        
        // Both glow handles are stopped because either half may be the one running at this moment.
        StopCoroutine(steakCoroutines[3]);
        
        StopCoroutine(steakCoroutines[4]);

        glowImageSteak[0] = false;

        glowImageSteak[1] = false;

        doOnBurnSmoke();

        if (isSoundOn)
        {
            grillSource.PlayOneShot(burnSound, 1f);
        }      

        doAutoTrashIfOn();
    }

    /// <summary>
    /// The copy's child 0 becomes the glow layer, sized to the steak's glow sprite.
    /// </summary>
    public void createClonesForGlowSteak()
    {
        transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().enabled = true;

        transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().glowImageOfSteak;

        transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
    }

    /// <summary>
    /// Splits the steak into two objects. One is a copy, named "Images Of Steak" and parented under
    /// the original, that carries the visible Image but no ItemDrag. The other is the original,
    /// which keeps ItemDrag and ItemSpecifications, loses its Image and gets an 85 by 85 rect. The
    /// parameter hides the field of the same name, and the only caller passes that field.
    /// </summary>
    public void createClonesForRestrictTouch(GameObject itemOnGrillForCook)
    {
        // The copy is made before the original's Image is destroyed, so the copy still gets an
        // Image.
        transparentForSteakImageTouch = Instantiate(itemOnGrillForCook, itemOnGrillForCook.transform.position, Quaternion.identity);

        transparentForSteakImageTouch.transform.SetParent(itemOnGrillForCook.transform);

        itemOnGrillForCook.GetComponent<RectTransform>().sizeDelta = new Vector2(85, 85);

        Destroy(itemOnGrillForCook.GetComponent<Image>());

        Destroy(transparentForSteakImageTouch.GetComponent<ItemDrag>());

        transparentForSteakImageTouch.transform.localScale = new Vector3(1f, 1f, 1f);

        // The original's first child moves under the copy and is appended after the copy's own
        // children; from here on the code treats the copy's child 1 as the cooked overlay.
        itemOnGrillForCook.transform.GetChild(0).transform.SetParent(transparentForSteakImageTouch.transform);

        transparentForSteakImageTouch.transform.GetChild(1).GetComponent<Image>().enabled = true;

        transparentForSteakImageTouch.transform.GetChild(1).GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().cookedImage;

        transparentForSteakImageTouch.transform.GetChild(1).GetComponent<Image>().SetNativeSize();

        transparentForSteakImageTouch.name = "Images Of Steak";
    }

    /// <summary>
    /// Each call shows frame animationimageCounter at native size, advances the counter and
    /// schedules the next call 0.1 seconds later. With 5 frames they appear at 0, 0.1, 0.2, 0.3 and
    /// 0.4 seconds. The call scheduled after the last frame does nothing, because the counter
    /// already equals frameCount.
    /// </summary>
    public void playSteakFirstAnimation()
    {
        int frameCount = transparentForSteakImageTouch.GetComponent<ItemSpecifications>().imagesForFirstSteakAnimation.Length;

        if (animationimageCounter < frameCount)
        {
            // Only counter values 0 to 4 have a case, so at most five frames are shown.
            switch (animationimageCounter)
            {
                case 0:

                    transparentForSteakImageTouch.GetComponent<Image>().sprite = transparentForSteakImageTouch.GetComponent<ItemSpecifications>().imagesForFirstSteakAnimation[animationimageCounter];

                    transparentForSteakImageTouch.GetComponent<Image>().SetNativeSize();

                    animationimageCounter++;

                    StartCoroutine(waitForanimationImageChange(0.1f));

                    break;

                case 1:

                    transparentForSteakImageTouch.GetComponent<Image>().sprite = transparentForSteakImageTouch.GetComponent<ItemSpecifications>().imagesForFirstSteakAnimation[animationimageCounter];

                    transparentForSteakImageTouch.GetComponent<Image>().SetNativeSize();

                    animationimageCounter++;

                    StartCoroutine(waitForanimationImageChange(0.1f));

                    break;

                case 2:

                    transparentForSteakImageTouch.GetComponent<Image>().sprite = transparentForSteakImageTouch.GetComponent<ItemSpecifications>().imagesForFirstSteakAnimation[animationimageCounter];

                    transparentForSteakImageTouch.GetComponent<Image>().SetNativeSize();

                    animationimageCounter++;

                    StartCoroutine(waitForanimationImageChange(0.1f));

                    break;

                case 3:

                    transparentForSteakImageTouch.GetComponent<Image>().sprite = transparentForSteakImageTouch.GetComponent<ItemSpecifications>().imagesForFirstSteakAnimation[animationimageCounter];

                    transparentForSteakImageTouch.GetComponent<Image>().SetNativeSize();

                    animationimageCounter++;

                    StartCoroutine(waitForanimationImageChange(0.1f));

                    break;

                case 4:

                    transparentForSteakImageTouch.GetComponent<Image>().sprite = transparentForSteakImageTouch.GetComponent<ItemSpecifications>().imagesForFirstSteakAnimation[animationimageCounter];

                    transparentForSteakImageTouch.GetComponent<Image>().SetNativeSize();

                    animationimageCounter++;

                    StartCoroutine(waitForanimationImageChange(0.1f));

                    break;
            }

            // Runs in the same call that showed the last frame: the glow layer hidden by
            // startSteakCooking comes back, and phase 1 starts, in which the countdown also fades
            // the overlay in.
            if (animationimageCounter == frameCount)
            {
                if (isSoundOn)
                {
                    grillSource.PlayOneShot(steakSound, 1f);
                }
                transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().enabled = true;
                animationCounter = 1;
                steakCoroutines[0] = StartCoroutine(startSteakCooking(Constants.cookingfTimeOfSteak));
            }
        }
    }

    /// <summary>
    /// Starts the fading-out half. It and insreaseOpacityOfGlow start each other through their
    /// coroutines, so each handle slot holds only the latest half.
    /// </summary>
    public void changeOpacityOfGlowImage(float time)
    {
        glowImageSteak[0] = true;

        glowImageSteak[1] = false;

        steakCoroutines[3] = StartCoroutine(doDecreaseOpacityOfGlowImage(time));
    }

    /// <summary>
    /// Starts the fading-in half of the same pulse.
    /// </summary>
    public void insreaseOpacityOfGlow(float time)
    {
        glowImageSteak[1] = true;

        glowImageSteak[0] = false;

        steakCoroutines[4] = StartCoroutine(doIncreaseOpacityOfGlowImage(time));
    }

    //Espetada Functions

    public void beginCookingEspetada(GameObject itemForCook)
    {
        itemOnGrillForCook = itemForCook;

        // The espetada glow is the grill's own Image, shown while cooking and hidden again by auto
        // trash.
        transform.GetComponent<Image>().enabled = true;

        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().enabled = true;

        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().cookedImage;

        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

        opacityRatioTochangeImage = 0f;

        // Only one glow chain runs: the one of the item cooked before is stopped.
        if (espetadaCoroutines[2] != null) StopCoroutine(espetadaCoroutines[2]);
        if (espetadaCoroutines[3] != null) StopCoroutine(espetadaCoroutines[3]);

        // Unlike the steak glow, this pulse has no burn or null guard, so only the stops above end
        // it, when the next espetada is placed.
        changeOpacityOfEspetadaGrillDec(2f);

        makeCloneForTextAnimation();

        espetadaCoroutines[4] = StartCoroutine(doOnSmoke(3f));

        // Uses the shared startCooking countdown, which ends in espetadaItemIsCooked for this
        // kind.
        espetadaCoroutines[0] = StartCoroutine(startCooking(Constants.cookingfTimeOfEspetada));
    }

    /// <summary>
    /// Shows the cooked sprite on the item, then plays the cook badge and starts the pick window.
    /// Unlike the other kinds, no grillManager start…Tot call is made here.
    /// </summary>
    public void espetadaItemIsCooked()
    {
        itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().enabled = false;

        itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().cookedImage;

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isCooked = true;

        grillManager.ItemHasBeenCookedGrM(itemOnGrillForCook);

        cookFlag = true;

        runCookAnimation();

        if (isSoundOn)
        {
            grillSource.PlayOneShot(cookSound, 1f);
        }

        espetadaCoroutines[1] = StartCoroutine(waitForPick(Constants.pickTimeOfSteak));
    }

    /// <summary>
    /// Turns the cooked espetada into a burned one with burn smoke, badge and sound, then checks
    /// auto trash last because that method needs isBurned.
    /// </summary>
    public void BurnEspetadaItem()
    {
        itemOnGrillForCook.GetComponent<ItemSpecifications>().isCooked = false;

        itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned = true;

        itemOnGrillForCook.GetComponent<Image>().sprite = itemOnGrillForCook.GetComponent<ItemSpecifications>().burnedSprite;

        doOnBurnSmoke();

        runBurnAnimation();

        if (isSoundOn)
        {
            grillSource.PlayOneShot(burnSound, 1f);
        }

        doAutoTrashIfOn();
    }

    /// <summary>
    /// Starts the fading-out half of the espetada grill glow.
    /// </summary>
    public void changeOpacityOfEspetadaGrillDec(float time)
    {
        OpacityOfEspetadaGrill[0] = true;

        OpacityOfEspetadaGrill[1] = false;

        espetadaCoroutines[2] = StartCoroutine(decEspetadaGrillOpacity(time));
    }

    /// <summary>
    /// Starts the fading-in half of the espetada grill glow.
    /// </summary>
    public void changeOpacityOfEspetadaGrillInc(float time)
    {
        OpacityOfEspetadaGrill[1] = true;

        OpacityOfEspetadaGrill[0] = false;

        espetadaCoroutines[3] = StartCoroutine(incEspetadaGrillOpacity(time));
    }

    /// <summary>
    /// Shared countdown for vegetables and espetadas. Each second it fades the overlay using the
    /// remaining seconds. At the end it calls the cooked handler whose item kind and grill flag
    /// both match. time drops by exactly 1 and is compared to 0, so the loop ends once a
    /// whole-number start reaches 0.
    /// </summary>
    IEnumerator startCooking(float time)
    {
        while (true)
        {
            changeOpacityOfImage(time);

            if (time == 0)
            {
                if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isVegetable && transform.GetComponent<Grill>().vegiGrill)
                {
                    vegeItemIsCooked();
                }
                else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isBBQ && transform.GetComponent<Grill>().espetadaGrill)
                {
                    espetadaItemIsCooked();
                }
                yield break;
            }

            yield return new WaitForSeconds(1f);

            time--;
        }
    }

    /// <summary>
    /// Steak countdown used for both phases, with the remaining time kept in timeOfGrill. When the
    /// count reaches 0, animationCounter picks the outcome. Phase 0 hides the glow and starts the
    /// flipbook, which restarts this coroutine in phase 1. Phase 1 has faded the overlay each
    /// second and finishes with steakItemIsCooked.
    /// </summary>
    IEnumerator startSteakCooking(float time)
    {
        timeOfGrill = time;

        while (true)
        {
            isSteakCooking = true;

            if (animationCounter >= 1)
            {
                changeOpacityOfImage(timeOfGrill);
            }

            if (timeOfGrill == 0)
            {
                // Resets the counters so the flipbook starts at frame 0 and the phase 1 fade
                // starts from zero alpha.
                animationimageCounter = 0;

                opacityRatioTochangeImage = 0f;

                if (animationCounter == 0)
                {
                    transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().enabled = false;

                    playSteakFirstAnimation();
                }

                if (animationCounter == 1)
                {
                    isSteakCooking = false;

                    steakItemIsCooked();
                }
                yield break;
            }

            yield return new WaitForSeconds(1f);

            timeOfGrill--;
        }
    }
   
    /// <summary>
    /// After the delay, clones the grill's smoke template onto the item on the grill at that
    /// moment. The template is activated only for the Instantiate, so the clone comes out active,
    /// and is hidden again afterwards.
    /// </summary>
    IEnumerator doOnSmoke(float time)
    {
        yield return new WaitForSeconds(time);

        transform.GetChild(0).GetChild(0).gameObject.SetActive(true);

        smokeClone = Instantiate(transform.GetChild(0).GetChild(0).gameObject, transform.GetChild(0).GetChild(0).transform.position, Quaternion.identity);

        smokeClone.transform.SetParent(itemOnGrillForCook.transform);

        // Scales differ by kind; an item of no listed kind keeps the template scale.
        if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isVegetable)
        {
            smokeClone.transform.localScale = new Vector3(20f, 1f, 1f);
        }
        else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
        {
            smokeClone.transform.localScale = new Vector3(20f, 20f, 1f);
        }
        else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isBBQ)
        {
            smokeClone.transform.localScale = new Vector3(10f, 1f, 1f);
        }

        transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Every 0.5 seconds this writes opacityOfGlowImage to the glow layer's alpha and lowers it by
    /// 0.05; when time hits 0 it hands over to the fading-in half. With time 2 it writes about
    /// 0.75, 0.70, 0.65, 0.60 and 0.55, so the pulse swings between about 0.75 and 0.55. time
    /// reaches exactly 0 because 0.5 steps are exact in binary floating point.
    /// </summary>
    IEnumerator doDecreaseOpacityOfGlowImage(float time)
    {
        // The guard is checked only when a half starts, so a burned or destroyed steak ends the
        // chain at the next handover; Unity's null test also treats destroyed objects as null.
        if (transparentForSteakImageTouch != null && itemOnGrillForCook != null && !itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned)
        {
            while (true)
            {
                // If the objects are destroyed partway through a half, the alpha write is skipped
                // but the countdown still runs out and hands over.
                if (transparentForSteakImageTouch != null && itemOnGrillForCook != null)
                {
                    Color imageColor = transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().color;

                    imageColor.a = opacityOfGlowImage;

                    transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().color = imageColor;
                }

                if (time == 0)
                {
                    insreaseOpacityOfGlow(2f);
                    yield break;
                }

                opacityOfGlowImage = opacityOfGlowImage - 0.05f;

                yield return new WaitForSeconds(.5f);

                time -= .5f;
            }

        }
    }

    /// <summary>
    /// Mirror of the fading-out half: the alpha rises by 0.05 per 0.5 seconds, then hands back to
    /// changeOpacityOfGlowImage.
    /// </summary>
    IEnumerator doIncreaseOpacityOfGlowImage(float time)
    {
        if (transparentForSteakImageTouch != null && itemOnGrillForCook != null && !itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned)
        {
            while (true)
            {
                if (transparentForSteakImageTouch != null && itemOnGrillForCook != null)
                {
                    Color imageColor = transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().color;

                    imageColor.a = opacityOfGlowImage;

                    transparentForSteakImageTouch.transform.GetChild(0).GetComponent<Image>().color = imageColor;
                }

                if (time == 0)
                {
                    changeOpacityOfGlowImage(2f);
                    yield break;
                }

                opacityOfGlowImage = opacityOfGlowImage + 0.05f;

                yield return new WaitForSeconds(.5f);

                time -= .5f;
            }

        }
    }

    /// <summary>
    /// Same 0.5 second steps and shared alpha as the steak glow, but written to the grill's own
    /// Image, and it alternates with incEspetadaGrillOpacity.
    /// </summary>
    IEnumerator decEspetadaGrillOpacity(float time)
    {
        while (true)
        {
            Color imageColor = transform.GetComponent<Image>().color;

            imageColor.a = opacityOfGlowImage;

            transform.GetComponent<Image>().color = imageColor;

            if (time == 0)
            {
                changeOpacityOfEspetadaGrillInc(2f);
                yield break;
            }

            opacityOfGlowImage = opacityOfGlowImage - 0.05f;

            yield return new WaitForSeconds(.5f);

            time -= .5f;
        }
    }

    /// <summary>
    /// Rising half of the grill glow; it hands back to the falling half when time reaches 0.
    /// </summary>
    IEnumerator incEspetadaGrillOpacity(float time)
    {
        while (true)
        {
            Color imageColor = transform.GetComponent<Image>().color;

            imageColor.a = opacityOfGlowImage;

            transform.GetComponent<Image>().color = imageColor;

            if (time == 0)
            {
                changeOpacityOfEspetadaGrillDec(2f);
                yield break;
            }

            opacityOfGlowImage = opacityOfGlowImage + 0.05f;

            yield return new WaitForSeconds(.5f);

            time -= .5f;
        }
    }

    IEnumerator waitForanimationImageChange(float time)
    {
        yield return new WaitForSeconds(time);

        playSteakFirstAnimation();
    }

    /// <summary>
    /// Destroys the item passed in rather than the field, so an item placed on the grill afterwards
    /// is not affected, then restores trashLids[0].
    /// </summary>
    IEnumerator waitForAutoTrashItemDelete(float time, GameObject burnedItem)
    {
        yield return new WaitForSeconds(time);

        Destroy(burnedItem);

        trash.GetComponent<Image>().sprite = trashLids[0];
    }

    /// <summary>
    /// Burns only if the item was not cleared or destroyed and cookFlag is still set; the kind is
    /// chosen the same way as in ItemOnGrill.
    /// </summary>
    IEnumerator waitForPick(float time)
    {
        yield return new WaitForSeconds(time);

        if (cookFlag && itemOnGrillForCook != null)
        {
            if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isVegetable && transform.GetComponent<Grill>().vegiGrill)
            {
                BurnVegeItem();
            }
            else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak && transform.GetComponent<Grill>().steakGrill)
            {
                BurnSteakItem();
            }
            else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isBBQ && transform.GetComponent<Grill>().espetadaGrill)
            {
                BurnEspetadaItem();
            }
        }
    }
    
    /// <summary>
    /// Replaces the current smoke clone with a copy of the burn smoke template, the grill's second
    /// grandchild. It uses the same activate, clone and hide steps and per-kind scales as
    /// doOnSmoke.
    /// </summary>
    public void doOnBurnSmoke()
    {
        Destroy(smokeClone);

        transform.GetChild(0).GetChild(1).gameObject.SetActive(true);

        smokeClone = Instantiate(transform.GetChild(0).GetChild(1).gameObject, transform.GetChild(0).GetChild(1).position, Quaternion.identity);

        smokeClone.transform.SetParent(itemOnGrillForCook.transform);

        if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isVegetable)
        {
            smokeClone.transform.localScale = new Vector3(20f, 1f, 1f);
        }
        else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
        {
            smokeClone.transform.localScale = new Vector3(20f, 20f, 1f);
        }
        else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isBBQ)
        {
            smokeClone.transform.localScale = new Vector3(10f, 1f, 1f);
        }

        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds 255 / time to the running total and writes total / 255 as the alpha. Steaks fade the
    /// copy's child 1; other kinds fade the item's own child 0.
    /// </summary>
    public void changeOpacityOfImage(float time)
    {
        float ratio = 255f / time;

        opacityRatioTochangeImage = opacityRatioTochangeImage + ratio;

        if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
        {
            Color imageColor = transparentForSteakImageTouch.transform.GetChild(1).GetComponent<Image>().color;

            float normalizedOpacity = opacityRatioTochangeImage / 255f;

            imageColor.a = normalizedOpacity;

            transparentForSteakImageTouch.transform.GetChild(1).GetComponent<Image>().color = imageColor;
        }
        else
        {
            Color imageColor = itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().color;

            float normalizedOpacity = opacityRatioTochangeImage / 255f;

            imageColor.a = normalizedOpacity;

            itemOnGrillForCook.transform.GetChild(0).GetComponent<Image>().color = imageColor;
        }
    }

    /// <summary>
    /// Clones the badge template, the grill's third grandchild, onto the item; runCookAnimation and
    /// runBurnAnimation activate it later.
    /// </summary>
    public void makeCloneForTextAnimation()
    {
        animTextClone = Instantiate(transform.GetChild(0).GetChild(2).gameObject, transform.GetChild(0).GetChild(2).position, Quaternion.identity);

        // Scale is set before SetParent, which by default keeps world scale, so the local scale
        // changes on parenting; runCookAnimation sets it back to 1.
        animTextClone.transform.localScale = new Vector3(1f, 1f, 1f);

        animTextClone.transform.SetParent(itemOnGrillForCook.transform);
    }

    /// <summary>
    /// Shows the badge with imagesForAnimCook[0] and plays its clip named after this grill. Steaks
    /// also play the clip "&lt;grill name&gt; C" on the original item, which holds the copy as a
    /// child.
    /// </summary>
    public void runCookAnimation()
    {
        animTextClone.transform.localScale = new Vector3(1f, 1f, 1f);

        animTextClone.SetActive(true);

        animTextClone.GetComponent<Image>().sprite = imagesForAnimCook[0];

        Animation anim_Handler = animTextClone.GetComponent<Animation>();

        string anim_Name = anim_Handler[transform.name].name;

        anim_Handler.Play(anim_Name);

        if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
        {
            Animation steakAnim_Handler = itemOnGrillForCook.GetComponent<Animation>();

            string steakAnim_Name = steakAnim_Handler[transform.name + " C"].name;

            steakAnim_Handler.Play(steakAnim_Name);
        }       
    }

    /// <summary>
    /// Shows the burn badge imagesForAnimCook[1] with the same clip name; the local scale is not
    /// reset here.
    /// </summary>
    public void runBurnAnimation()
    {
        animTextClone.SetActive(true);

        animTextClone.GetComponent<Image>().sprite = imagesForAnimCook[1];

        Animation anim_Handler = animTextClone.GetComponent<Animation>();

        string anim_Name = anim_Handler[transform.name].name;

        anim_Handler.Play(anim_Name);       
    }

    /// <summary>
    /// Acts only when auto trash is on and the item is burned. It tweens the item to positionObject
    /// over 0.3 seconds, destroys it 0.5 seconds later and resets this grill's per-item state so
    /// another item can be placed.
    /// </summary>
    public void doAutoTrashIfOn()
    {
        if(grillManager.isAutoTrash && itemOnGrillForCook.GetComponent<ItemSpecifications>().isBurned)
        {
            // Both preferences are set whichever kind burned.
            PlayerPrefs.SetInt(Constants.vegiBurnTotrial, 1);

            PlayerPrefs.SetInt(Constants.steakBurnTotrial, 1);

            LeanTween.move(itemOnGrillForCook, positionObject.transform.position, 0.3f);

            trash.GetComponent<Image>().sprite = trashLids[1];

            // Pick timer handles are stored only by the cooked handlers, which also set cookFlag,
            // so the flag shows a handle exists for this kind.
            if (cookFlag)
            {
                if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isSteak)
                {
                    StopCoroutine(steakCoroutines[1]);
                }
                else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isVegetable)
                {
                    StopCoroutine(vegeCoroutines[1]);
                }
                else if (itemOnGrillForCook.GetComponent<ItemSpecifications>().isBBQ)
                {
                    StopCoroutine(espetadaCoroutines[1]);
                }
            }

            isFilled = false;

            // The delay outlasts the 0.3 second tween, so the item reaches positionObject before
            // it is destroyed.
            StartCoroutine(waitForAutoTrashItemDelete(0.5f, itemOnGrillForCook));

            cookFlag = false;

            animationimageCounter = 0;

            animationCounter = 0;

            isSteakCooking = false;

            // Only espetada grills show their own Image while cooking.
            if (transform.GetComponent<Grill>().espetadaGrill)
            {
                transform.GetComponent<Image>().enabled = false;
            }
        }
    }
}
