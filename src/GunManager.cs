/*
 * Runs a gun shop screen where one gun is selected at a time, can be bought for cash, and can then
 * have its damage, accuracy and capacity raised, with all progress stored in PlayerPrefs. The
 * seven selection handlers set the private index and swap which model, image and selection button
 * are visible. buy and the three ...Cut methods read and write the Cash, price, stat and ownership
 * keys built from that index. Update polls those keys every frame to refresh the price labels, the
 * maxed indicators and the buy button, and to mark gun 2 as owned. Start seeds the per-gun stats
 * once per save and opens the screen on gun 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunManager : MonoBehaviour
{
    public GameObject Next;
    public GameObject BuyButton;
    public GameObject Upgrade;
    /// <summary>
    /// Shown by UpGradePAnel and hidden by every selection handler, so switching guns always closes
    /// it.
    /// </summary>
    public GameObject upgradelPanel;
    /// <summary>
    /// Selected gun, 0 to 6; every per-gun PlayerPrefs key is built by appending it. For gun 3 the
    /// stat keys are DamageText3, AccuracyText3 and CapacityText3, the upgrade-price keys are
    /// Damage3, Accuracy3 and Capacity3, and ownership is is3purchased.
    /// </summary>
    int index;
    /// <summary>
    /// Mirrors the Cash key; each method that changes Cash rewrites this label right after the
    /// change.
    /// </summary>
    public Text MoneyText;
    /// <summary>
    /// Shows gun 0's damage-upgrade price. Update writes it only while gun 0 is selected and blanks
    /// it once that gun's damage passes its cap.
    /// </summary>
    public Text ZoomingPriceText;
    public Text AccuracyPriceText;
    public Text CapacityPriceText;
    /// <summary>
    /// Shared status line for purchase, upgrade and maxed messages; each message schedules
    /// clearText to blank it after 2 or 3 seconds.
    /// </summary>
    public Text GunNotBuyed;
    public Text Maxed;
    /// <summary>
    /// Set to false by buy once gun 0 has been bought.
    /// </summary>
    public bool check2;
    public static int GunIndex = 0;
    int max1;
    int max2;
    int max3;
    /// <summary>
    /// Maxed indicators for the selected gun's damage, accuracy and capacity. Update sets them each
    /// frame from per-gun caps.
    /// </summary>
    public GameObject MaxedButton;
    public GameObject MaxedButton2;
    public GameObject MaxedButton3;
    public GameObject MAxButtonD2;
    public GameObject MAxButtonA2;
    /// <summary>
    /// Gun 0 shows all four of these objects, while guns 1 to 4 each show only the one whose number
    /// matches their position: gun 1 shows CAZ1, gun 4 shows CAZ4.
    /// </summary>
    public GameObject GetStaticORangeLinesforCAZ1;
    public GameObject GetStaticORangeLinesforCAZ2;
    public GameObject GetStaticORangeLinesforCAZ3;
    public GameObject GetStaticORangeLinesforCAZ4;
    /// <summary>
    /// Assigned at the end of Start, so it stays null for any script that reads it before this
    /// object's Start has run.
    /// </summary>
    public static GunManager gunmanager;
    [SerializeField]
    int Money;


    /// <summary>
    /// Stat labels for the selected gun. Start and the ...Cut methods fill them from PlayerPrefs,
    /// while the selection handlers fill them from the GunCharacters strings, so the two sources
    /// can show different numbers for the same gun.
    /// </summary>
    public Text Damage;
    public Text Accuracy;
    public Text CapacityText;
    public Text priceText;

    public Text RateofFire;

    /// <summary>
    /// Inspector data per gun, indexed like gunObject. buy passes each price to int.Parse, so a
    /// price must be a plain integer string or buy throws FormatException.
    /// </summary>
    public gun[] GunCharacters;
    /// <summary>
    /// The model, image and button arrays are indexed by gun number. The selection buttons reach
    /// index 6 in gunObject, GunObjectImages and ButtonsWithFun.
    /// </summary>
    public GameObject[] gunObject;

    public GameObject[] ButtonsWithFun;
    public GameObject[] GunObjectImages;
    /// <summary>
    /// Only entries 0 to 4 are toggled, by Start and by the first five selection handlers.
    /// </summary>
    public GameObject[] RateOfFireLines;

    /// <summary>
    /// Three markers for gun 0's damage level. Update lights one when DamageText0 equals 20, 30 or
    /// 40 and hides all three whenever another gun is selected.
    /// </summary>
    public GameObject[] ZoomingLines;
    /// <summary>
    /// Lit only by AccuracyCut and CapacityCut for gun 0, chosen from the stat value before each
    /// raise.
    /// </summary>
    public GameObject[] AccuracyLines;
    public GameObject[] CapacityLines;

    public GameObject WeaponControled;
    gun Gun;
    public bool check = true;
    [System.Serializable]
    public class gun
    {
        public string name;
        public string Damage;
        public string Accuracy;
        public string Capacity;
        public string price;
        public string RateofFire;
        /// <summary>
        /// These three setters read the unsuffixed keys CapacityText, AccuracyText and DamageText,
        /// not the per-gun keys with the index appended that the upgrade methods write. GetInt
        /// returns 0 for a key that was never set.
        /// </summary>
        public void setCapacity()
        {
            Capacity = PlayerPrefs.GetInt("CapacityText").ToString();
        }
        public void setAccuracy()
        {
            Accuracy = PlayerPrefs.GetInt("AccuracyText").ToString();
        }
        public void setDamage()
        {
            Damage = PlayerPrefs.GetInt("DamageText").ToString();
        }
        public string getDamage()
        {
            return Damage;
        }
        public string getAccuracy()
        {
            return Accuracy;
        }
        public string getCapacity()
        {
            return Capacity;
        }
        public string getprice()
        {
            return price;
        }
        public string getRateofFire()
        {
            return RateofFire;
        }
        public string getname()
        {
            return name;
        }

    }
    // Use this for initialization
    void Start()
    {
        // Cash reads as 0 when the key has never been set, so a new save shows 0.
        MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

        max1 = 50; max2 = 85; max3 = 90;
        // Context is 0 only on a save where this block has not yet run, so the seeding happens
        // once. Incrementing it afterwards stops later launches from resetting upgraded stats back
        // to 10, 8 and 5.
        if (PlayerPrefs.GetInt("Context") == 0)
        {
            // Seeds one set of stats per GunCharacters element. For example, seven elements write
            // DamageText0 to DamageText6 as 10, CapacityText0 to CapacityText6 as 8, and
            // AccuracyText0 to AccuracyText6 as 5.
            for (int i = 0; i < GunCharacters.Length; i++)
            {
                PlayerPrefs.SetInt("DamageText" + i, 10);
                PlayerPrefs.SetInt("CapacityText" + i, 8);
                PlayerPrefs.SetInt("AccuracyText" + i, 5);
            }
            PlayerPrefs.SetInt("Context", PlayerPrefs.GetInt("Context") + 1);

        }
        // The screen opens on gun 2, the gun Update marks as owned for free. Only its model, image
        // and rate-of-fire marker are switched on here; other entries keep whatever active state
        // the scene gives them.
        index = 2;
        gunObject[index].SetActive(true);
        GunObjectImages[index].SetActive(true);
        // Stats here come from the per-gun PlayerPrefs keys, not from the GunCharacters strings
        // the selection handlers use.
        Damage.text = PlayerPrefs.GetInt("DamageText" + index).ToString();
        Accuracy.text = PlayerPrefs.GetInt("AccuracyText" + index).ToString();
        CapacityText.text = PlayerPrefs.GetInt("CapacityText" + index).ToString();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();
        RateOfFireLines[index].SetActive(true);

        gunmanager = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Upgrade prices are rewritten every frame from the per-gun price keys. These read as the
        // PlayerPrefs default of 0 until written, and buy writes the starting values.
        CapacityPriceText.text = PlayerPrefs.GetInt("Capacity" + index).ToString();
        AccuracyPriceText.text = PlayerPrefs.GetInt("Accuracy" + index).ToString();


        // Each gun block compares the selected gun's stored stats with its own caps, and a stat
        // above its cap turns that stat's maxed indicator on. Guns 5 and 6 have no block, so for
        // them the indicators keep the state left by earlier frames.
        if (index == 0)
        {
            // For gun 0 the damage price is shown, then blanked once damage is maxed. DamageText0
            // goes 10, 20, 30, 40 at +10 per upgrade, and 40 > 30 sets the maxed state on the
            // third upgrade.
            ZoomingPriceText.text = PlayerPrefs.GetInt("Damage" + index).ToString();
            if (PlayerPrefs.GetInt("DamageText" + index) > 30)
            {
                MaxedButton.SetActive(true);
                ZoomingPriceText.text = string.Empty;
            }
            else
            {
                MaxedButton.SetActive(false);
            }
            // Accuracy goes 5, 15, 25, 35, so the cap of 25 is first exceeded at 35, after the
            // third upgrade.
            if (PlayerPrefs.GetInt("AccuracyText" + index) > 25)
            {
                MaxedButton2.SetActive(true);
            }
            else
            {
                MaxedButton2.SetActive(false);
            }
            // Capacity goes 8, 18, 28, 38, so the cap of 28 is first exceeded at 38.
            if (PlayerPrefs.GetInt("CapacityText" + index) > 28)
            {
                MaxedButton3.SetActive(true);
            }
            else
            {
                MaxedButton3.SetActive(false);
            }
           
            // These equality checks run every frame. While DamageText0 stays at 20, the line stays
            // lit and LevelPhone is rewritten to 1 on each frame. None of the three flag keys is
            // reset here, so once a value is reached its key stays 1 in this save.
            if (PlayerPrefs.GetInt("DamageText" + index) == 20)
            {
                ZoomingLines[0].SetActive(true);
                PlayerPrefs.SetInt("LevelPhone", 1);
            }
            if (PlayerPrefs.GetInt("DamageText" + index) == 30)
            {
                ZoomingLines[1].SetActive(true);
                PlayerPrefs.SetInt("BoxingLevel", 1);
            }
            if (PlayerPrefs.GetInt("DamageText" + index) == 40)
            {
                ZoomingLines[2].SetActive(true);
                PlayerPrefs.SetInt("Level11WillOn", 1);
            }


        }
        else
        {
            // Selecting any other gun hides all three damage lines. When gun 0 is selected again,
            // only the line whose value equals the current DamageText0 is lit again.
            ZoomingLines[0].SetActive(false);
            ZoomingLines[1].SetActive(false);
            ZoomingLines[2].SetActive(false);
        }
        if (index == 1)
        {
            // Gun 1's caps are damage 85, accuracy 70 and capacity 40. Its upgrades add 15, 20 and
            // 20, so from the seeded 10, 5 and 8 the indicators first appear at 100, 85 and 48.
            if (PlayerPrefs.GetInt("DamageText" + index) > 85)
            {
                MaxedButton.SetActive(true);
            }
            else
            {
                MaxedButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("AccuracyText" + index) > 70)
            {
                MaxedButton2.SetActive(true);
            }
            else
            {
                MaxedButton2.SetActive(false);
            }
            if (PlayerPrefs.GetInt("CapacityText" + index) > 40)
            {
                MaxedButton3.SetActive(true);
            }
            else
            {
                MaxedButton3.SetActive(false);
            }
            
        }
        if (index == 2)
        {
            // Gun 2's caps are 85, 80 and 50. With steps of 20, 30 and 30 from 10, 5 and 8, damage
            // first passes at 90, accuracy at 95 and capacity at 68.
            if (PlayerPrefs.GetInt("DamageText" + index) > 85)
            {
                MaxedButton.SetActive(true);
            }
            else
            {
                MaxedButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("AccuracyText" + index) > 80)
            {
                MaxedButton2.SetActive(true);
            }
            else
            {
                MaxedButton2.SetActive(false);
            }
            if (PlayerPrefs.GetInt("CapacityText" + index) > 50)
            {
                MaxedButton3.SetActive(true);
            }
            else
            {
                MaxedButton3.SetActive(false);
            }
            
        }
         if (index == 3)
        {
            // Gun 3's caps are 100, 90 and 80. With steps of 30, 40 and 30, damage reaches exactly
            // 100 without passing, so it first passes at 130; accuracy passes at 125 and capacity
            // at 98.
            if (PlayerPrefs.GetInt("DamageText" + index) > 100)
            {
                MaxedButton.SetActive(true);
            }
            else
            {
                MaxedButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("AccuracyText" + index) > 90)
            {
                MaxedButton2.SetActive(true);
            }
            else
            {
                MaxedButton2.SetActive(false);
            }
            if (PlayerPrefs.GetInt("CapacityText" + index) > 80)
            {
                MaxedButton3.SetActive(true);
            }
            else
            {
                MaxedButton3.SetActive(false);
            }
        }
         if (index == 4)
        {
            // Gun 4's caps are 30, 100 and 90. With steps of 40, 50 and 40, the first damage
            // upgrade (10 to 50) already passes; accuracy passes at 105 and capacity at 128.
            if (PlayerPrefs.GetInt("DamageText" + index) >30)
            {
                MaxedButton.SetActive(true);
            }
            else
            {
                MaxedButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("AccuracyText" + index) > 100)
            {
                MaxedButton2.SetActive(true);
            }
            else
            {
                MaxedButton2.SetActive(false);
            }
            if (PlayerPrefs.GetInt("CapacityText" + index) > 90)
            {
                MaxedButton3.SetActive(true);
            }
            else
            {
                MaxedButton3.SetActive(false);
            }
        }


        // Any ownership value other than 1, including the default 0, shows the buy button.
        if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
        {
            BuyButton.SetActive(false);
        }
        else
        {
            BuyButton.SetActive(true);
        }

       


        // Gun 2 is marked owned every frame, so once Update has run, buy's ownership test always
        // fails for gun 2. This line comes after the buy-button check, so on a save where the key
        // was unset the first frame still shows the button.
        PlayerPrefs.SetInt("is" + 2 + "purchased", 1);
        // Because this runs every frame, it overrides the price text the selection handlers write.
        // An owned gun shows purchased (gun 2 shows Free), while an unowned gun keeps the
        // handler's price string.
        switch (index)
        {
            case 0:
                if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
                {
                    priceText.text = "purchased";

                }

                break;
            case 1:
                if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
                {
                    priceText.text = "purchased";
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
                {
                    priceText.text = "Free";
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
                {
                    priceText.text = "purchased";
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
                {
                    priceText.text = "purchased";
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
                {
                    priceText.text = "purchased";
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("is" + index + "purchased") == 1)
                {
                    priceText.text = "purchased";
                }
                break;


        }






    }

    /// <summary>
    /// Target of the delayed Invoke calls. Invoke finds it by name, so renaming the method stops
    /// every message from clearing.
    /// </summary>
    void clearText()
    {
        GunNotBuyed.text = string.Empty;
    }
    /// <summary>
    /// Shows Maxed for 2 seconds, shorter than the 3 seconds used by the cash and purchase
    /// messages.
    /// </summary>
    public void Maxtext()
    {
        GunNotBuyed.text = " Maxed";
        Invoke("clearText", 2);
    }

    /// <summary>
    /// Any selection handler closes this panel again.
    /// </summary>
    public void UpGradePAnel()
    {
        upgradelPanel.SetActive(true);
    }

    /// <summary>
    /// Buys one damage upgrade for the selected gun. The current price is read from Damage+index
    /// and subtracted from Cash, then the price is raised for the next purchase, and
    /// DamageText+index is raised and shown. Update refreshes the price label and maxed indicator
    /// on the next frame. Guns 5 and 6 have no branch, so for them the call changes nothing.
    /// </summary>
    public void DamageCut()
    {
        if (index == 0)
        {
            Debug.Log("DamageIs  " + PlayerPrefs.GetInt("Damage"));
            // The comparison is strict, so with Cash 500 and a price of 500 the upgrade is
            // refused. After buying gun 0 at price 500, Cash 2000 becomes 1500, the price becomes
            // 2000 and DamageText0 goes from 10 to 20, which lets Update light ZoomingLines[0].
            if (PlayerPrefs.GetInt("Cash") > PlayerPrefs.GetInt("Damage" + index))
            {
                Debug.Log("DamageIs  " + PlayerPrefs.GetInt("Damage"));
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Damage" + index));
                Debug.Log("DamageIsAfterCut  " + PlayerPrefs.GetInt("Damage"));
                MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();


                PlayerPrefs.SetInt("Damage" + index, PlayerPrefs.GetInt("Damage" + index) + 1500);
                PlayerPrefs.SetInt("DamageText" + index, PlayerPrefs.GetInt("DamageText" + index) + 10);
                Damage.text = PlayerPrefs.GetInt("DamageText" + index).ToString();





            }
            else
            {
                GunNotBuyed.text = "Not enough cash";
                Invoke("clearText", 3);
            }
        }
        // Guns 1 to 4 follow one pattern with growing steps: price +1, +2, +3, +4 and stat +15,
        // +20, +30, +40. Hiding the indicator here lasts only until the next Update, which sets it
        // again from the gun's cap.
        if (index == 1)
        {
            MaxedButton.SetActive(false);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Damage" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();


            PlayerPrefs.SetInt("Damage" + index, PlayerPrefs.GetInt("Damage" + index) + 1);
            PlayerPrefs.SetInt("DamageText" + index, PlayerPrefs.GetInt("DamageText" + index) + 15);
            Damage.text = PlayerPrefs.GetInt("DamageText" + index).ToString();



        }

        if (index == 2)
        {
            MaxedButton.SetActive(false);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Damage" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();


            PlayerPrefs.SetInt("Damage" + index, PlayerPrefs.GetInt("Damage" + index) + 2);
            PlayerPrefs.SetInt("DamageText" + index, PlayerPrefs.GetInt("DamageText" + index) + 20);
            Damage.text = PlayerPrefs.GetInt("DamageText" + index).ToString();



        }
        if (index == 3)
        {
            MaxedButton.SetActive(false);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Damage" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();


            PlayerPrefs.SetInt("Damage" + index, PlayerPrefs.GetInt("Damage" + index) + 3);
            PlayerPrefs.SetInt("DamageText" + index, PlayerPrefs.GetInt("DamageText" + index) + 30);
            Damage.text = PlayerPrefs.GetInt("DamageText" + index).ToString();



        }
        if (index == 4)
        {
            MaxedButton.SetActive(false);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Damage" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();


            PlayerPrefs.SetInt("Damage" + index, PlayerPrefs.GetInt("Damage" + index) + 4);
            PlayerPrefs.SetInt("DamageText" + index, PlayerPrefs.GetInt("DamageText" + index) + 40);
            Damage.text = PlayerPrefs.GetInt("DamageText" + index).ToString();



        }
    }
    /// <summary>
    /// Same flow as DamageCut, using Accuracy+index as the price and AccuracyText+index as the
    /// stat. For gun 0, the three upgrades that take accuracy from 5 to 35 light AccuracyLines 0, 1
    /// and 2 in order, at pre-raise values 5, 15 and 25.
    /// </summary>
    public void AccuracyCut()
    {
        if (index == 0)
        {
            // Also strict: gun 0's first accuracy upgrade at the 5000 set by buy needs Cash of at
            // least 5001 and raises the next price to 5200.
            if (PlayerPrefs.GetInt("Cash") > PlayerPrefs.GetInt("Accuracy" + index))
            {
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Accuracy" + index));
                MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();
                PlayerPrefs.SetInt("Accuracy" + index, PlayerPrefs.GetInt("Accuracy" + index) + 200);
                if (PlayerPrefs.GetInt("AccuracyText" + index) == 5)
                {
                    AccuracyLines[0].SetActive(true);
                }
                if (PlayerPrefs.GetInt("AccuracyText" + index) == 15)
                {
                    AccuracyLines[1].SetActive(true);
                }
                if (PlayerPrefs.GetInt("AccuracyText" + index) == 25)
                {
                    AccuracyLines[2].SetActive(true);

                }

                PlayerPrefs.SetInt("AccuracyText" + index, PlayerPrefs.GetInt("AccuracyText" + index) + 10);
                Accuracy.text = PlayerPrefs.GetInt("AccuracyText" + index).ToString();



            }
            else
            {
                GunNotBuyed.text = "Not enough cash";
                Invoke("clearText", 3);
            }
        }
        // Guns 1 to 4 use price steps of +300, +2, +3 and +4 and stat steps of +20, +30, +40 and
        // +50. Guns 5 and 6 have no branch, so the call does nothing for them.
        if (index == 1)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Accuracy" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Accuracy" + index, PlayerPrefs.GetInt("Accuracy" + index) + 300);

            PlayerPrefs.SetInt("AccuracyText" + index, PlayerPrefs.GetInt("AccuracyText" + index) + 20);
            Accuracy.text = PlayerPrefs.GetInt("AccuracyText" + index).ToString();



        }

        if (index == 2)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Accuracy" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Accuracy" + index, PlayerPrefs.GetInt("Accuracy" + index) + 2);

            PlayerPrefs.SetInt("AccuracyText" + index, PlayerPrefs.GetInt("AccuracyText" + index) + 30);
            Accuracy.text = PlayerPrefs.GetInt("AccuracyText" + index).ToString();



        }
        if (index == 3)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Accuracy" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Accuracy" + index, PlayerPrefs.GetInt("Accuracy" + index) + 3);

            PlayerPrefs.SetInt("AccuracyText" + index, PlayerPrefs.GetInt("AccuracyText" + index) + 40);
            Accuracy.text = PlayerPrefs.GetInt("AccuracyText" + index).ToString();



        }
        if (index == 4)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Accuracy" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Accuracy" + index, PlayerPrefs.GetInt("Accuracy" + index) + 4);

            PlayerPrefs.SetInt("AccuracyText" + index, PlayerPrefs.GetInt("AccuracyText" + index) + 50);
            Accuracy.text = PlayerPrefs.GetInt("AccuracyText" + index).ToString();



        }

    }
    /// <summary>
    /// Same flow for capacity, with Capacity+index as the price and CapacityText+index as the stat.
    /// Guns 5 and 6 again have no branch.
    /// </summary>
    public void CapacityCut()
    {
        if (index == 0)
        {
            // Gun 0's first capacity upgrade costs the 10000 set by buy, needs Cash above that
            // amount, and raises the next price to 10200.
            if (PlayerPrefs.GetInt("Cash") > PlayerPrefs.GetInt("Capacity" + index))
            {
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Capacity" + index));
                MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                PlayerPrefs.SetInt("Capacity" + index, PlayerPrefs.GetInt("Capacity" + index) + 200);
                // As with accuracy, the stat is compared before it is raised by 10. A capacity of
                // 8 lights line 0, 18 lights line 1, and 28 lights line 2.
                if (PlayerPrefs.GetInt("CapacityText" + index) == 8)
                {
                    CapacityLines[0].SetActive(true);
                }
                if (PlayerPrefs.GetInt("CapacityText" + index) == 18)
                {
                    CapacityLines[1].SetActive(true);
                }
                if (PlayerPrefs.GetInt("CapacityText" + index) == 28)
                {
                    CapacityLines[2].SetActive(true);

                }

                PlayerPrefs.SetInt("CapacityText" + index, PlayerPrefs.GetInt("CapacityText" + index) + 10);
                CapacityText.text = PlayerPrefs.GetInt("CapacityText" + index).ToString();



            }
            else
            {
                GunNotBuyed.text = "Not enough cash";
                Invoke("clearText", 3);
            }
        }
        // Guns 1 to 4 use price steps of +10, +20, +30 and +40 and stat steps of +20, +30, +30 and
        // +40.
        if (index == 1)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Capacity" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Capacity" + index, PlayerPrefs.GetInt("Capacity" + index) + 10);

            PlayerPrefs.SetInt("CapacityText" + index, PlayerPrefs.GetInt("CapacityText" + index) + 20);
            CapacityText.text = PlayerPrefs.GetInt("CapacityText" + index).ToString();



        }

        if (index == 2)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Capacity" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Capacity" + index, PlayerPrefs.GetInt("Capacity" + index) + 20);

            PlayerPrefs.SetInt("CapacityText" + index, PlayerPrefs.GetInt("CapacityText" + index) + 30);
            CapacityText.text = PlayerPrefs.GetInt("CapacityText" + index).ToString();
            if (PlayerPrefs.GetInt("CapacityText" + index) == 13)
            {
                MaxedButton3.SetActive(true);

            }


        }
        if (index == 3)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Capacity" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Capacity" + index, PlayerPrefs.GetInt("Capacity" + index) + 30);

            PlayerPrefs.SetInt("CapacityText" + index, PlayerPrefs.GetInt("CapacityText" + index) + 30);
            CapacityText.text = PlayerPrefs.GetInt("CapacityText" + index).ToString();


        }
        if (index == 4)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - PlayerPrefs.GetInt("Capacity" + index));
            MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

            PlayerPrefs.SetInt("Capacity" + index, PlayerPrefs.GetInt("Capacity" + index) + 40);

            PlayerPrefs.SetInt("CapacityText" + index, PlayerPrefs.GetInt("CapacityText" + index) + 40);
            CapacityText.text = PlayerPrefs.GetInt("CapacityText" + index).ToString();


        }

    }

    /// <summary>
    /// Buys the selected gun once. Cash must be at least the parsed price (&gt;=, unlike the strict
    /// &gt; of the upgrades), and the ownership key must still be 0. On success, Cash drops by the
    /// price, the gun is marked owned and its three upgrade prices are written. One else branch
    /// covers both failures, so pressing buy on an owned gun also shows Not enough cash.
    /// </summary>
    public void buy()
    {

        switch (index)
        {
            case 0:
                // The && evaluates int.Parse before the ownership test, so a non-numeric price
                // string throws even for a gun that is already owned.
                if (PlayerPrefs.GetInt("Cash") >= int.Parse(GunCharacters[index].getprice()) &&
                    PlayerPrefs.GetInt("is" + index + "purchased") == 0)
                {
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(GunCharacters[index].getprice()));
                    MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                    GunNotBuyed.text = "Congratulation! you have bought the gun ";

                    Invoke("clearText", 3);
                    PlayerPrefs.SetInt("is" + index + "purchased", 1);



                    // These writes give gun 0's upgrades their starting prices: damage 500,
                    // accuracy 5000 and capacity 10000. Before this, the keys read as 0.
                    PlayerPrefs.SetInt("Damage" + index, 500);
                    PlayerPrefs.SetInt("Accuracy" + index, 5000);
                    PlayerPrefs.SetInt("Capacity" + index, 10000);
                    check2 = false;



                }
                else
                {
                    Debug.Log("aa");
                    GunNotBuyed.text = "Not enough cash";
                    Invoke("clearText", 3);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Cash") >= int.Parse(GunCharacters[index].getprice()) &&
                    PlayerPrefs.GetInt("is" + index + "purchased") == 0)
                {
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(GunCharacters[index].getprice()));
                    MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                    GunNotBuyed.text = "Congratulation! you have bought the gun ";

                    Invoke("clearText", 3);
                    PlayerPrefs.SetInt("is" + index + "purchased", 1);

                    // Gun 1's starting upgrade prices are 200, 1000 and 1000.
                    PlayerPrefs.SetInt("Damage" + index, 200);
                    PlayerPrefs.SetInt("Accuracy" + index, 1000);
                    PlayerPrefs.SetInt("Capacity" + index, 1000);



                }
                else
                {
                    GunNotBuyed.text = "Not enough cash";
                    Invoke("clearText", 3);
                }
                break;
            case 2:
                // Update sets is2purchased to 1 every frame, so once a frame has run this
                // condition fails and the else branch shows the cash message.
                if (PlayerPrefs.GetInt("Cash") >= int.Parse(GunCharacters[index].getprice()) &&
                    PlayerPrefs.GetInt("is" + index + "purchased") == 0)
                {
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(GunCharacters[index].getprice()));
                    MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                    GunNotBuyed.text = "Congratulation! you have bought the gun ";

                    Invoke("clearText", 3);
                    PlayerPrefs.SetInt("is" + index + "purchased", 1);

                    PlayerPrefs.SetInt("Damage" + index, 300);
                    PlayerPrefs.SetInt("Accuracy" + index, 400);
                    PlayerPrefs.SetInt("Capacity" + index, 500);



                }
                else
                {
                    GunNotBuyed.text = "Not enough cash";
                    Invoke("clearText", 3);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Cash") >= int.Parse(GunCharacters[index].getprice()) &&
                    PlayerPrefs.GetInt("is" + index + "purchased") == 0)
                {
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(GunCharacters[index].getprice()));
                    MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                    GunNotBuyed.text = "Congratulation! you have bought the gun ";

                    Invoke("clearText", 3);
                    PlayerPrefs.SetInt("is" + index + "purchased", 1);

                    // Gun 3's starting upgrade prices are 400, 500 and 600.
                    PlayerPrefs.SetInt("Damage" + index, 400);
                    PlayerPrefs.SetInt("Accuracy" + index, 500);
                    PlayerPrefs.SetInt("Capacity" + index, 600);



                }
                else
                {
                    GunNotBuyed.text = "Not enough cash";
                    Invoke("clearText", 3);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Cash") >= int.Parse(GunCharacters[index].getprice()) &&
                    PlayerPrefs.GetInt("is" + index + "purchased") == 0)
                {
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(GunCharacters[index].getprice()));
                    MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                    GunNotBuyed.text = "Congratulation! you have bought the gun ";

                    Invoke("clearText", 3);
                    PlayerPrefs.SetInt("is" + index + "purchased", 1);

                    // Guns 4, 5 and 6 all get the same starting upgrade prices: 500, 600 and 700.
                    PlayerPrefs.SetInt("Damage" + index, 500);
                    PlayerPrefs.SetInt("Accuracy" + index, 600);
                    PlayerPrefs.SetInt("Capacity" + index, 700);



                }
                else
                {
                    GunNotBuyed.text = "Not enough cash";
                    Invoke("clearText", 3);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Cash") >= int.Parse(GunCharacters[index].getprice()) &&
                    PlayerPrefs.GetInt("is" + index + "purchased") == 0)
                {
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(GunCharacters[index].getprice()));
                    MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                    GunNotBuyed.text = "Congratulation! you have bought the gun ";

                    Invoke("clearText", 3);
                    PlayerPrefs.SetInt("is" + index + "purchased", 1);

                    PlayerPrefs.SetInt("Damage" + index, 500);
                    PlayerPrefs.SetInt("Accuracy" + index, 600);
                    PlayerPrefs.SetInt("Capacity" + index, 700);



                }
                else
                {
                    GunNotBuyed.text = "Not enough cash";
                    Invoke("clearText", 3);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Cash") >= int.Parse(GunCharacters[index].getprice()) &&
                    PlayerPrefs.GetInt("is" + index + "purchased") == 0)
                {
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(GunCharacters[index].getprice()));
                    MoneyText.text = PlayerPrefs.GetInt("Cash").ToString();

                    GunNotBuyed.text = "Congratulation! you have bought the gun ";

                    Invoke("clearText", 3);
                    PlayerPrefs.SetInt("is" + index + "purchased", 1);

                    PlayerPrefs.SetInt("Damage" + index, 500);
                    PlayerPrefs.SetInt("Accuracy" + index, 600);
                    PlayerPrefs.SetInt("Capacity" + index, 700);



                }
                else
                {
                    GunNotBuyed.text = "Not enough cash";
                    Invoke("clearText", 3);
                }
                break;



        }




    }
    /// <summary>
    /// Selects gun 0. Each of the seven handlers follows the same pattern: set index, show only
    /// that gun's model and image, hide its own selection button while showing the other six, close
    /// the upgrade panel, and fill the labels from the GunCharacters strings. The price label
    /// written here is replaced on the next frame by Update if the gun is owned.
    /// </summary>
    public void FirstButton()
    {

        index = 0;
        gunObject[0].SetActive(true);
        gunObject[1].SetActive(false);
        gunObject[2].SetActive(false);
        gunObject[3].SetActive(false);
        gunObject[4].SetActive(false);
        gunObject[5].SetActive(false);
        gunObject[6].SetActive(false);


        // Hiding the selected gun's button and showing the other six leaves exactly one button
        // missing at a time.
        ButtonsWithFun[index].SetActive(false);
        ButtonsWithFun[1].SetActive(true);
        ButtonsWithFun[2].SetActive(true);
        ButtonsWithFun[3].SetActive(true);
        ButtonsWithFun[4].SetActive(true);
        ButtonsWithFun[5].SetActive(true);
        ButtonsWithFun[6].SetActive(true);

        GunObjectImages[index].SetActive(true);
        GunObjectImages[1].SetActive(false);
        GunObjectImages[2].SetActive(false);
        GunObjectImages[3].SetActive(false);
        GunObjectImages[4].SetActive(false);
        GunObjectImages[5].SetActive(false);
        GunObjectImages[6].SetActive(false);

        upgradelPanel.SetActive(false);

        CapacityText.text = GunCharacters[index].getCapacity();
        Accuracy.text = GunCharacters[index].getAccuracy();
        Damage.text = GunCharacters[index].getDamage();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();
        // Only RateOfFireLines 0 to 4 are part of these toggles, and the marker for the chosen gun
        // is the one left on.
        RateOfFireLines[index].SetActive(true);
        RateOfFireLines[1].SetActive(false);
        RateOfFireLines[2].SetActive(false);
        RateOfFireLines[3].SetActive(false);
        RateOfFireLines[4].SetActive(false);

        // Gun 0 shows all four line objects; each later handler up to gun 4 leaves only its own
        // object on.
        GetStaticORangeLinesforCAZ1.SetActive(true);
        GetStaticORangeLinesforCAZ2.SetActive(true);
        GetStaticORangeLinesforCAZ3.SetActive(true);
        GetStaticORangeLinesforCAZ4.SetActive(true);

    }
    /// <summary>
    /// Selects gun 1 using the same pattern and shows only GetStaticORangeLinesforCAZ1.
    /// </summary>
    public void SecondButton()
    {

        index = 1;
        gunObject[index].SetActive(true);
        gunObject[0].SetActive(false);
        gunObject[2].SetActive(false);
        gunObject[4].SetActive(false);
        gunObject[3].SetActive(false);
        gunObject[5].SetActive(false);
        gunObject[6].SetActive(false);

        upgradelPanel.SetActive(false);

        GunObjectImages[index].SetActive(true);
        GunObjectImages[0].SetActive(false);
        GunObjectImages[2].SetActive(false);
        GunObjectImages[3].SetActive(false);
        GunObjectImages[4].SetActive(false);
        GunObjectImages[5].SetActive(false);
        GunObjectImages[6].SetActive(false);


        ButtonsWithFun[index].SetActive(false);
        ButtonsWithFun[0].SetActive(true);
        ButtonsWithFun[2].SetActive(true);
        ButtonsWithFun[3].SetActive(true);
        ButtonsWithFun[4].SetActive(true);
        ButtonsWithFun[5].SetActive(true);
        ButtonsWithFun[6].SetActive(true);

        GetStaticORangeLinesforCAZ1.SetActive(true);
        GetStaticORangeLinesforCAZ2.SetActive(false);
        GetStaticORangeLinesforCAZ3.SetActive(false);
        GetStaticORangeLinesforCAZ4.SetActive(false);



        CapacityText.text = GunCharacters[index].getCapacity();
        Accuracy.text = GunCharacters[index].getAccuracy();
        Damage.text = GunCharacters[index].getDamage();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();
        RateOfFireLines[index].SetActive(true);
        RateOfFireLines[0].SetActive(false);
        RateOfFireLines[2].SetActive(false);
        RateOfFireLines[3].SetActive(false);
        RateOfFireLines[4].SetActive(false);
    }
    /// <summary>
    /// Selects gun 2, whose price label Update replaces with Free, and shows only
    /// GetStaticORangeLinesforCAZ2.
    /// </summary>
    public void ThirdButton()
    {

        index = 2;
        gunObject[index].SetActive(true);
        gunObject[0].SetActive(false); gunObject[1].SetActive(false);
        gunObject[4].SetActive(false);
        gunObject[3].SetActive(false);
        gunObject[5].SetActive(false);
        gunObject[6].SetActive(false);

        upgradelPanel.SetActive(false);

        GunObjectImages[index].SetActive(true);
        GunObjectImages[1].SetActive(false);
        GunObjectImages[0].SetActive(false);
        GunObjectImages[3].SetActive(false);
        GunObjectImages[4].SetActive(false);
        GunObjectImages[5].SetActive(false);
        GunObjectImages[6].SetActive(false);

        ButtonsWithFun[index].SetActive(false);
        ButtonsWithFun[0].SetActive(true);
        ButtonsWithFun[1].SetActive(true);
        ButtonsWithFun[3].SetActive(true);
        ButtonsWithFun[4].SetActive(true);
        ButtonsWithFun[5].SetActive(true);
        ButtonsWithFun[6].SetActive(true);

        CapacityText.text = GunCharacters[index].getCapacity();
        Accuracy.text = GunCharacters[index].getAccuracy();
        Damage.text = GunCharacters[index].getDamage();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();
        RateOfFireLines[index].SetActive(true);
        RateOfFireLines[1].SetActive(false);
        RateOfFireLines[0].SetActive(false);
        RateOfFireLines[3].SetActive(false);
        RateOfFireLines[4].SetActive(false);

        GetStaticORangeLinesforCAZ1.SetActive(false);
        GetStaticORangeLinesforCAZ2.SetActive(true);
        GetStaticORangeLinesforCAZ3.SetActive(false);
        GetStaticORangeLinesforCAZ4.SetActive(false);


    }
    /// <summary>
    /// Selects gun 3 and shows only GetStaticORangeLinesforCAZ3.
    /// </summary>
    public void FourthButton()
    {

        index = 3;
        gunObject[index].SetActive(true);
        gunObject[0].SetActive(false); gunObject[1].SetActive(false);
        gunObject[4].SetActive(false);
        gunObject[2].SetActive(false);
        gunObject[5].SetActive(false);
        gunObject[6].SetActive(false);

        upgradelPanel.SetActive(false);

        GunObjectImages[index].SetActive(true);
        GunObjectImages[0].SetActive(false);
        GunObjectImages[2].SetActive(false);
        GunObjectImages[1].SetActive(false);
        GunObjectImages[4].SetActive(false);
        GunObjectImages[5].SetActive(false);
        GunObjectImages[6].SetActive(false);

        ButtonsWithFun[index].SetActive(false);
        ButtonsWithFun[0].SetActive(true);
        ButtonsWithFun[1].SetActive(true);
        ButtonsWithFun[2].SetActive(true);
        ButtonsWithFun[4].SetActive(true);
        ButtonsWithFun[5].SetActive(true);
        ButtonsWithFun[6].SetActive(true);

        CapacityText.text = GunCharacters[index].getCapacity();
        Accuracy.text = GunCharacters[index].getAccuracy();
        Damage.text = GunCharacters[index].getDamage();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();
        RateOfFireLines[index].SetActive(true);
        RateOfFireLines[0].SetActive(false);
        RateOfFireLines[2].SetActive(false);
        RateOfFireLines[4].SetActive(false);
        RateOfFireLines[1].SetActive(false);


        GetStaticORangeLinesforCAZ1.SetActive(false);
        GetStaticORangeLinesforCAZ2.SetActive(false);
        GetStaticORangeLinesforCAZ3.SetActive(true);
        GetStaticORangeLinesforCAZ4.SetActive(false);

    }
    /// <summary>
    /// Selects gun 4 and shows only GetStaticORangeLinesforCAZ4.
    /// </summary>
    public void FifthButton()
    {

        index = 4;
        gunObject[index].SetActive(true);
        gunObject[0].SetActive(false); gunObject[1].SetActive(false);
        gunObject[3].SetActive(false);
        gunObject[2].SetActive(false);
        gunObject[5].SetActive(false);
        gunObject[6].SetActive(false);

        upgradelPanel.SetActive(false);

        GunObjectImages[index].SetActive(true);
        GunObjectImages[0].SetActive(false);
        GunObjectImages[2].SetActive(false);
        GunObjectImages[3].SetActive(false);
        GunObjectImages[1].SetActive(false);
        GunObjectImages[5].SetActive(false);
        GunObjectImages[6].SetActive(false);

        ButtonsWithFun[index].SetActive(false);
        ButtonsWithFun[0].SetActive(true);
        ButtonsWithFun[1].SetActive(true);
        ButtonsWithFun[2].SetActive(true);
        ButtonsWithFun[3].SetActive(true);
        ButtonsWithFun[5].SetActive(true);
        ButtonsWithFun[6].SetActive(true);

        CapacityText.text = GunCharacters[index].getCapacity();
        Accuracy.text = GunCharacters[index].getAccuracy();
        Damage.text = GunCharacters[index].getDamage();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();
        RateOfFireLines[index].SetActive(true);
        RateOfFireLines[0].SetActive(false);
        RateOfFireLines[2].SetActive(false);
        RateOfFireLines[3].SetActive(false);
        RateOfFireLines[1].SetActive(false);


        GetStaticORangeLinesforCAZ1.SetActive(false);
        GetStaticORangeLinesforCAZ2.SetActive(false);
        GetStaticORangeLinesforCAZ3.SetActive(false);
        GetStaticORangeLinesforCAZ4.SetActive(true);


    }
    /// <summary>
    /// Selects gun 5. It changes neither RateOfFireLines nor the four CAZ objects, so those keep
    /// the state the previously selected gun left. Update also has no maxed-cap block for this gun.
    /// </summary>
    public void SixthButton()
    {

        index = 5;
        gunObject[index].SetActive(true);
        gunObject[0].SetActive(false); gunObject[1].SetActive(false);
        gunObject[3].SetActive(false);
        gunObject[2].SetActive(false);
        gunObject[4].SetActive(false);
        gunObject[6].SetActive(false);

        upgradelPanel.SetActive(false);

        GunObjectImages[index].SetActive(true);
        GunObjectImages[0].SetActive(false);
        GunObjectImages[2].SetActive(false);
        GunObjectImages[3].SetActive(false);
        GunObjectImages[1].SetActive(false);
        GunObjectImages[4].SetActive(false);
        GunObjectImages[6].SetActive(false);

        ButtonsWithFun[index].SetActive(false);
        ButtonsWithFun[0].SetActive(true);
        ButtonsWithFun[1].SetActive(true);
        ButtonsWithFun[2].SetActive(true);
        ButtonsWithFun[3].SetActive(true);
        ButtonsWithFun[4].SetActive(true);
        ButtonsWithFun[6].SetActive(true);

        CapacityText.text = GunCharacters[index].getCapacity();
        Accuracy.text = GunCharacters[index].getAccuracy();
        Damage.text = GunCharacters[index].getDamage();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();

    }
    /// <summary>
    /// Selects gun 6. Like SixthButton, it leaves RateOfFireLines and the four CAZ objects as the
    /// previous selection set them.
    /// </summary>
    public void SeventButton()
    {

        index = 6;
        gunObject[index].SetActive(true);
        gunObject[0].SetActive(false); gunObject[1].SetActive(false);
        gunObject[3].SetActive(false);
        gunObject[2].SetActive(false);
        gunObject[4].SetActive(false);
        gunObject[5].SetActive(false);

        upgradelPanel.SetActive(false);
        GunObjectImages[index].SetActive(true);
        GunObjectImages[0].SetActive(false);
        GunObjectImages[2].SetActive(false);
        GunObjectImages[3].SetActive(false);
        GunObjectImages[1].SetActive(false);
        GunObjectImages[4].SetActive(false);
        GunObjectImages[5].SetActive(false);

        ButtonsWithFun[index].SetActive(false);
        ButtonsWithFun[0].SetActive(true);
        ButtonsWithFun[1].SetActive(true);
        ButtonsWithFun[2].SetActive(true);
        ButtonsWithFun[3].SetActive(true);
        ButtonsWithFun[4].SetActive(true);
        ButtonsWithFun[5].SetActive(true);
        // These labels show the Inspector strings for gun 6. The ...Cut methods have no branch for
        // this gun, so upgrades never replace these values with PlayerPrefs stats.
        CapacityText.text = GunCharacters[index].getCapacity();
        Accuracy.text = GunCharacters[index].getAccuracy();
        Damage.text = GunCharacters[index].getDamage();
        priceText.text = GunCharacters[index].getprice();
        RateofFire.text = GunCharacters[index].getRateofFire();



    }

}
