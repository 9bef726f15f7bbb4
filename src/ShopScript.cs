/*
 * Runs an in-game shop of items grouped into shops and categories, where each category is an
 * ordered list that must be bought one item after another. OpenShop either slides a shop panel
 * into place or goes straight to OpenCategoria. OpenCategoria records the current shop and
 * category and spawns up to four item buttons for items not yet bought. BuyGame shows, confirms or
 * cancels a purchase of the item named by InfoID, takes the price from CameraObject.Money and
 * applies the item's bonus to CameraObject or YouCam. Purchase counts per category live in
 * IntShopItem, are written to ObscuredPrefs after every purchase attempt and are read back in
 * Awake, and Start may first cut all prices to 80 percent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// State is shared through CheckShop and CheckCotegoria. OpenShop and OpenCategoria set them, and
/// BuyGame reads them to pick the list and the IntShopItem counter a purchase uses. OpenCategoria
/// must therefore have run for the category on screen before BuyGame is called with code 0 or 1.
/// </summary>
public class ShopScript : MonoBehaviour
{
   /// <summary>
   /// Every item list is read at position ID - 1 for icon, name and price, but at the loop position
   /// for bonus text. The entry at position p must carry ID p + 1 for a button and a purchase to
   /// describe the same item. Entries supply ID, Price, Icon, NameGame and BonusT, and BuyGame also
   /// reads BonusFloat or BonusInt.
   /// </summary>
   public List<Internet> InternetB = new List<Internet>();
   //All game DATA
   public List<Camers> AllCam = new List<Camers>();
   //Eshn camers DATA
   public List<EkshnCamers> EkshnCam = new List<EkshnCamers>();
   //Web camers DATA
   public List<WebCamers> WebCam = new List<WebCamers>();
   //Cam procheee DATA
   public List<CamProchee> CamP = new List<CamProchee>();
   //PC DATA
   public List<Computer> PC = new List<Computer>();
   //Monitors DATA
   public List<Monitor> Mon = new List<Monitor>();
   //Mishki DATA
   public List<Mishki> Mouse = new List<Mishki>();
   //Klaviaturi DATA
   public List<Klaviaturi> Klava = new List<Klaviaturi>();
   //Naushniki DATA
   public List<Naushniki> Naush = new List<Naushniki>();
   //Microfonu DATA
   public List<Microfoni> Micro = new List<Microfoni>();
   //Console DATA
   public List<ConsolTD> Console = new List<ConsolTD>();
   //Telephon DATA
   public List<Telefon> Tel = new List<Telefon>();
   //planshet DATA
   public List<Planshet> Plansh = new List<Planshet>();
   //Pleer DATA
   public List<PleerS> Pleer = new List<PleerS>();
   //smart_clock DATA
   public List<SmartClock> Smart = new List<SmartClock>();
   //noutbuk DATA
   public List<Noutbuki> Nout = new List<Noutbuki>();
   //Procheee Gadjeti DATA
   public List<ProcheeGadjet> ProchGadj = new List<ProcheeGadjet>();

   /// <summary>
   /// Holds the player's Money, which BuyGame checks and deducts prices from. It also holds the
   /// DopUdacha, DopXP, DopObmenIO and DopBiznes totals that several purchases increase.
   /// </summary>
   public MainScript CameraObject;
   /// <summary>
   /// Receives some purchase bonuses. PlayVideo slots 0, 2 and 3 are lowered by AllCam, PC and
   /// InternetB items. DopProcPodpis and DopProcProsm are raised by EkshnCam, WebCam, Micro, Pleer
   /// and Smart items.
   /// </summary>
   public YoutubeScript YouCam;
   /// <summary>
   /// These panels are moved by anchoredPosition, not toggled. Slot 0 is driven by OpenShop(0) and
   /// CloseShop(0), and slots 1, 2 and 3 by indices 2, 3 and 4 of both methods, so at least four
   /// entries are needed.
   /// </summary>
   public GameObject[] PanelShop;
   /// <summary>
   /// Slot roles as used here: 0 is the item list, shown on spawn and hidden by BuyGame(3); 1 is
   /// the parent that spawned buttons attach to; 2 is the purchase confirmation filled through
   /// ShopInfo; 3 is the message panel that shows ErrorText.
   /// </summary>
   public GameObject[] ShopBuyPanel;
   /// <summary>
   /// Spawned buttons, indexed by CheckButon. OpenCategoria fills at most slots 0 to 3, so at least
   /// four entries are needed, and BuyGame(3) destroys every non-null entry.
   /// </summary>
   public GameObject[] ButtonGame;
   /// <summary>
   /// Button template. Each instance is read through GetComponent&lt;GamePrefab&gt;(), so the
   /// prefab must carry that component with its Icon, Name, Price and Bonus fields assigned.
   /// </summary>
   public GameObject prefab;
   /// <summary>
   /// Slot 0 receives the item name and slot 1 the price text in the confirmation panel opened by
   /// BuyGame(0).
   /// </summary>
   public Text[] ShopInfo;
   /// <summary>
   /// One message line shared by the sold-out text from OpenCategoria and the two purchase refusals
   /// from BuyGame.
   /// </summary>
   public Text ErrorText;

   /// <summary>
   /// Current shop as set by OpenShop: 1 uses InternetB, 2 the four camera lists, 3 PC through
   /// Micro, 4 Tel through ProchGadj, and 5 Console. OpenShop(0) leaves it unchanged.
   /// </summary>
   [HideInInspector]
   public ObscuredInt CheckShop;
   /// <summary>
   /// Category within the current shop, written on every OpenCategoria call. BuyGame uses it to
   /// choose the list; for example, CheckShop 3 with category 2 selects Mouse.
   /// </summary>
   [HideInInspector]
   public ObscuredInt CheckCotegoria;
   /// <summary>
   /// Number of buttons spawned since the last BuyGame(3), which is also the next free ButtonGame
   /// slot. OpenCategoria stops adding at 4, or at 3 for Console, and only BuyGame(3) sets it back
   /// to 0. Reopening a category without that reset adds nothing once the cap has been reached.
   /// </summary>
   [HideInInspector]
   public ObscuredInt CheckButon;
   /// <summary>
   /// One-based ID of the item that BuyGame acts on. BuyGame reads list[InfoID - 1], so the value
   /// must lie between 1 and the selected list's Count when codes 0 and 1 run; nothing in this
   /// class assigns it.
   /// </summary>
   [HideInInspector]
   public ObscuredInt InfoID;
   /// <summary>
   /// ButtonGame slot whose button BuyGame destroys after a successful purchase. It has to equal
   /// the CheckButton value written onto that item's button for the right button to disappear.
   /// </summary>
   [HideInInspector]
   public ObscuredInt InfoButtonInt;

   /// <summary>
   /// Per-category count of items already bought, which equals the ID of the last bought item in
   /// that list. Index map: 0 InternetB, 1 AllCam, 2 EkshnCam, 3 WebCam, 4 CamP, 5 PC, 6 Mon, 7
   /// Mouse, 8 Klava, 9 Naush, 10 Micro, 11 Console, 12 Tel, 13 Plansh, 14 Pleer, 15 Smart, 16
   /// Nout, 17 ProchGadj. At least 18 entries are needed.
   /// </summary>
   public ObscuredInt[] IntShopItem;

   /// <summary>
   /// Comma-joined text of IntShopItem, built by SaveStringShop and read back by LoadStringShop.
   /// </summary>
   string SaveOneStringShop;
   /// <summary>
   /// Pieces of the saved text after splitting. The trailing comma leaves one extra empty piece at
   /// the end.
   /// </summary>
   string[] LoadShop;
   /// <summary>
   /// Restores purchase counts in Awake, which Unity runs before Start, so IntShopItem already
   /// holds saved values when Start may change prices.
   /// </summary>
   void Awake()
   {
       // Loads only when something non-empty is stored under SaveShop. With nothing saved,
       // IntShopItem keeps the values set in the Inspector.
       if(ObscuredPrefs.GetString("SaveShop") != string.Empty)
       {
            LoadStringShop();
       }
   }

   /// <summary>
   /// This class never saves prices, so when the marker matches, the reduction is applied afresh to
   /// the list values on each scene start.
   /// </summary>
   void Start()
   {
      // Exact comparison with a fixed marker string; any other stored value leaves every price as
      // it is.
      if( ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak" )
            CheckDonatShop();
   }

   /// <summary>
   /// Cuts every Price in all eighteen lists to 80 percent using integer steps: the value is
   /// truncated to int, divided by 100 with the remainder dropped, then multiplied by 80. Each call
   /// cuts the already reduced prices again, so 1000 becomes 800 after one call and 640 after two.
   /// </summary>
   public void CheckDonatShop()
   {
       // The loops compare Count with != and count upward, so an empty list runs no iteration.
       for(int i = 0; InternetB.Count != i ; i++)
       {
           // Worked example: a Price of 250 gives 250 / 100 = 2, then 2 * 80 = 160, not 200,
           // because the division drops the remainder before the multiply. Any price below 100
           // becomes 0, and BuyGame refuses items whose Price is not above 0.
           InternetB[i].Price = (int)InternetB[i].Price / 100 * 80;
       }
       //All game DATA
       for(int i = 0; AllCam.Count != i ; i++)
       {
           AllCam[i].Price = (int)AllCam[i].Price / 100 * 80;
       }
       //Eshn camers DATA
       for(int i = 0; EkshnCam.Count != i ; i++)
       {
           EkshnCam[i].Price = (int)EkshnCam[i].Price / 100 * 80;
       }
       //Web camers DATA
       for(int i = 0; WebCam.Count != i ; i++)
       {
           WebCam[i].Price = (int)WebCam[i].Price / 100 * 80;
       }
       //Cam procheee DATA
       for(int i = 0; CamP.Count != i ; i++)
       {
           CamP[i].Price = (int)CamP[i].Price / 100 * 80;
       }
       //PC DATA
       for(int i = 0; PC.Count != i ; i++)
       {
           PC[i].Price = (int)PC[i].Price / 100 * 80;
       }
       //Monitors DATA
       for(int i = 0; Mon.Count != i ; i++)
       {
           Mon[i].Price = (int)Mon[i].Price / 100 * 80;
       }
       //Mishki DATA
       for(int i = 0; Mouse.Count != i ; i++)
       {
           Mouse[i].Price = (int)Mouse[i].Price / 100 * 80;
       }
       //Klaviaturi DATA
       for(int i = 0; Klava.Count != i ; i++)
       {
           Klava[i].Price = (int)Klava[i].Price / 100 * 80;
       }
       //Naushniki DATA
       for(int i = 0; Naush.Count != i ; i++)
       {
           Naush[i].Price = (int)Naush[i].Price / 100 * 80;
       }
       //Microfonu DATA
       for(int i = 0; Micro.Count != i ; i++)
       {
           Micro[i].Price = (int)Micro[i].Price / 100 * 80;
       }
       //Console DATA
       for(int i = 0; Console.Count != i ; i++)
       {
           // Console prices go through the same formula, so a Console item priced 1999 drops to 19
           // * 80 = 1520.
           Console[i].Price = (int)Console[i].Price / 100 * 80;
       }
       //Telephon DATA
       for(int i = 0; Tel.Count != i ; i++)
       {
           Tel[i].Price = (int)Tel[i].Price / 100 * 80;
       }
       //planshet DATA
       for(int i = 0; Plansh.Count != i ; i++)
       {
           Plansh[i].Price = (int)Plansh[i].Price / 100 * 80;
       }
       //Pleer DATA
       for(int i = 0; Pleer.Count != i ; i++)
       {
           Pleer[i].Price = (int)Pleer[i].Price / 100 * 80;
       }
       //smart_clock DATA
       for(int i = 0; Smart.Count != i ; i++)
       {
           Smart[i].Price = (int)Smart[i].Price / 100 * 80;
       }
       //noutbuk DATA
       for(int i = 0; Nout.Count != i ; i++)
       {
           Nout[i].Price = (int)Nout[i].Price / 100 * 80;
       }
       //Procheee Gadjeti DATA
       for(int i = 0; ProchGadj.Count != i ; i++)
       {
           // ProchGadj is the last list. Within one call each list is reduced exactly once.
           ProchGadj[i].Price = (int)ProchGadj[i].Price / 100 * 80;
       }
   }

   /// <summary>
   /// Opens a shop by number. Indices 2, 3 and 4 slide PanelShop[1], [2] and [3] to the origin and
   /// leave the category choice to later OpenCategoria calls. Indices 1 and 5 have a single
   /// category and go straight to OpenCategoria(0). Any other index does nothing.
   /// </summary>
   public void OpenShop(int index)
   {
       // Index 0 shows the top-level panel without touching CheckShop, so the previous shop number
       // stays until another shop is opened.
       if(index == 0)
       {
           PanelShop[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
       }

       if(index == 1)
       {
           // CheckShop must be set before OpenCategoria, which branches on it to pick the
           // InternetB list.
           CheckShop = index;
           // Spawns the InternetB buttons immediately, and also sets CheckCotegoria to 0 for
           // BuyGame.
           OpenCategoria(0);
       }

       if(index == 2)
       {
           CheckShop = index;
           // Moving to (0, 0) places the panel at its anchor; CloseShop(2) later moves it back to
           // y -2100.
           PanelShop[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
       }
       if(index == 3)
       {
           CheckShop = index;
           // PanelShop[2] belongs to shop 3; CloseShop(3) returns it to y -4200.
           PanelShop[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
       }
       if(index == 4)
       {
           CheckShop = index;
           // PanelShop[3] belongs to shop 4; CloseShop(4) returns it to y -6300.
           PanelShop[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
       }
       if(index == 5)
       {
           // Shop 5 has only the Console list, so category 0 opens at once, just as for shop 1.
           CheckShop = index;
           OpenCategoria(0);
       }
   }
   /// <summary>
   /// Moves panels back to their parked offsets: PanelShop[0] to x -2400, and PanelShop[1], [2],
   /// [3] to y -2100, -4200 and -6300. Indices 1 and 5 have no branch because OpenShop never moves
   /// a panel for them.
   /// </summary>
   public void CloseShop(int index)
   {
       if(index == 0)
       {
           // Only x changes for the top-level panel, so it parks sideways while the shop panels
           // park at increasing depths below.
           PanelShop[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-2400, 0);
       }
       if(index == 2)
       {
           PanelShop[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -2100);
       }
       if(index == 3)
       {
           PanelShop[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4200);
       }
       if(index == 4)
       {
           PanelShop[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -6300);
       }
   }
   /// <summary>
   /// Spawns buttons for the items not yet bought in one category, chosen by CheckShop and index.
   /// When the bought count in IntShopItem differs from the list's Count, it walks the list and
   /// makes a button for each entry whose ID is above that count, up to the cap. When the two are
   /// equal, it shows the sold-out message instead. Example: AllCam with IDs 1 to 7 and
   /// IntShopItem[1] = 2 gives buttons for IDs 3, 4, 5 and 6, and the cap of 4 skips ID 7.
   /// </summary>
   public void OpenCategoria(int index)
   {
       // Stored before any branch, so BuyGame uses this category even when no branch below matches
       // the pair.
       CheckCotegoria = index;
       // Shop 1 reacts only to category 0; any other index spawns nothing and shows no message.
       if(CheckShop == 1 && index == 0)
       {
           // Equality means every item in the list has been bought. If the count were above Count,
           // the loop would find no larger ID and neither panel would be shown.
           if(IntShopItem[0] != InternetB.Count)
           {
               // Walks the whole list even after the cap is reached; the cap check below only
               // stops further spawns.
               for(int i = 0; i != InternetB.Count; i++)
               {
                   // IDs up to the bought count are already owned, so only later IDs get a button.
                   // With a count of 0, every entry qualifies.
                   if(IntShopItem[0] < InternetB[i].ID)
                   {
                       // Caps the list at four buttons, matching ButtonGame slots 0 to 3. Later
                       // items appear once the list is cleared by BuyGame(3), a purchase raises
                       // the count, and the category is reopened.
                       if(CheckButon != 4)
                       {
                           // The new instance is created at the root and attached right after, so
                           // it never stays outside the list container.
                           GameObject tmp = Instantiate(prefab);
                           // With worldPositionStays set to false, the button keeps the prefab's
                           // local layout values under ShopBuyPanel[1] and does not preserve its
                           // world position.
                           tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                           // The ID is written first because the next three lines look up their
                           // data through it.
                           tmp.GetComponent<GamePrefab>().ID = InternetB[i].ID;
                           // Icon, name and price are read at ID - 1, while the bonus text is read
                           // at i. The two agree only when the entry at position i carries ID i +
                           // 1.
                           tmp.GetComponent<GamePrefab>().Icon.sprite = InternetB[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                           tmp.GetComponent<GamePrefab>().Name.text = InternetB[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                           // The price text shows the current Price, so after CheckDonatShop it
                           // already shows the reduced value.
                           tmp.GetComponent<GamePrefab>().Price.text = InternetB[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                           // BonusT is copied as given, with no unit or suffix added, unlike the
                           // price.
                           tmp.GetComponent<GamePrefab>().Bonus.text = InternetB[i].BonusT;
                           // The slot is the current CheckButon. BuyGame destroys
                           // ButtonGame[InfoButtonInt], so InfoButtonInt must match the
                           // CheckButton value written on the next line for this button to be
                           // removed after its purchase.
                           ButtonGame[CheckButon] = tmp;
                           tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                           // Advancing after each spawn keeps CheckButon equal to the number of
                           // buttons made, for example 4 after four items.
                           CheckButon = CheckButon + 1;
                           // The list panel is activated on each spawn. It stays hidden when the
                           // loop creates no button.
                           ShopBuyPanel[0].SetActive(true);
                       }
                   }
               }
           }
           else
           {
               // Sold-out message, shown through the panel in slot 3, which carries ErrorText.
               ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
               // Activating slot 3 does not move it; BuyGame(4) dismisses it by changing its
               // position.
               ShopBuyPanel[3].SetActive(true);
           }
       }

       //cameras
       if(CheckShop == 2)
       {
           // Camera shop: categories 0 to 3 use AllCam, EkshnCam, WebCam and CamP with counters
           // IntShopItem[1] to [4]. Each block repeats the InternetB steps with its own list and
           // counter.
           if(index == 0)
           {
               // With IntShopItem[1] = 0 and six AllCam entries, this branch spawns buttons for
               // IDs 1 to 4.
               if(IntShopItem[1] != AllCam.Count)
               {
                   for(int i = 0; i != AllCam.Count; i++)
                   {
                       if(IntShopItem[1] < AllCam[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = AllCam[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = AllCam[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = AllCam[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = AllCam[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = AllCam[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           // EkshnCam uses counter IntShopItem[2]; its buttons fill the same ButtonGame slots as
           // any other category.
           if(index == 1)
           {
               if(IntShopItem[2] != EkshnCam.Count)
               {
                   for(int i = 0; i != EkshnCam.Count; i++)
                   {
                       if(IntShopItem[2] < EkshnCam[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = EkshnCam[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = EkshnCam[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = EkshnCam[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = EkshnCam[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = EkshnCam[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           // WebCam uses counter IntShopItem[3].
           if(index == 2)
           {
               if(IntShopItem[3] != WebCam.Count)
               {
                   for(int i = 0; i != WebCam.Count; i++)
                   {
                       if(IntShopItem[3] < WebCam[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = WebCam[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = WebCam[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = WebCam[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = WebCam[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = WebCam[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                       ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           // CamP uses counter IntShopItem[4], the last of the camera counters.
           if(index == 3)
           {
               if(IntShopItem[4] != CamP.Count)
               {
                   for(int i = 0; i != CamP.Count; i++)
                   {
                       if(IntShopItem[4] < CamP[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = CamP[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = CamP[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = CamP[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = CamP[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = CamP[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
       }

       //import
       if(CheckShop == 3)
       {
           // PC shop: categories 0 to 5 use PC, Mon, Mouse, Klava, Naush and Micro with counters
           // IntShopItem[5] to [10].
           if(index == 0)
           {
               if(IntShopItem[5] != PC.Count)
               {
                   for(int i = 0; i != PC.Count; i++)
                   {
                       if(IntShopItem[5] < PC[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = PC[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = PC[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = PC[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = PC[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = PC[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                       ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 1)
           {
               // Mon uses counter IntShopItem[6]; a count of 5 with seven entries shows only IDs 6
               // and 7.
               if(IntShopItem[6] != Mon.Count)
               {
                   for(int i = 0; i != Mon.Count; i++)
                   {
                       if(IntShopItem[6] < Mon[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Mon[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Mon[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Mon[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Mon[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Mon[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 2)
           {
               if(IntShopItem[7] != Mouse.Count)
               {
                   for(int i = 0; i != Mouse.Count; i++)
                   {
                       if(IntShopItem[7] < Mouse[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Mouse[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Mouse[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Mouse[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Mouse[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Mouse[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 3)
           {
               // Klava uses counter IntShopItem[8].
               if(IntShopItem[8] != Klava.Count)
               {
                   for(int i = 0; i != Klava.Count; i++)
                   {
                       if(IntShopItem[8] < Klava[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Klava[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Klava[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Klava[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Klava[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Klava[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 4)
           {
               if(IntShopItem[9] != Naush.Count)
               {
                   for(int i = 0; i != Naush.Count; i++)
                   {
                       if(IntShopItem[9] < Naush[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Naush[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Naush[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Naush[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Naush[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Naush[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 5)
           {
               // Micro uses counter IntShopItem[10], the last counter before Console's index 11.
               if(IntShopItem[10] != Micro.Count)
               {
                   for(int i = 0; i != Micro.Count; i++)
                   {
                       if(IntShopItem[10] < Micro[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Micro[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Micro[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Micro[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Micro[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Micro[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
       }

       //phones
       if(CheckShop == 4)
       {
           // Phone shop: categories 0 to 5 use Tel, Plansh, Pleer, Smart, Nout and ProchGadj with
           // counters IntShopItem[12] to [17]. Index 11 belongs to Console instead.
           if(index == 0)
           {
               if(IntShopItem[12] != Tel.Count)
               {
                   for(int i = 0; i != Tel.Count; i++)
                   {
                       if(IntShopItem[12] < Tel[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Tel[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Tel[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Tel[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Tel[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Tel[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 1)
           {
               // Plansh uses counter IntShopItem[13].
               if(IntShopItem[13] != Plansh.Count)
               {
                   for(int i = 0; i != Plansh.Count; i++)
                   {
                       if(IntShopItem[13] < Plansh[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Plansh[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Plansh[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Plansh[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Plansh[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Plansh[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 2)
           {
               if(IntShopItem[14] != Pleer.Count)
               {
                   for(int i = 0; i != Pleer.Count; i++)
                   {
                       if(IntShopItem[14] < Pleer[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Pleer[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Pleer[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Pleer[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Pleer[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Pleer[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 3)
           {
               if(IntShopItem[15] != Smart.Count)
               {
                   for(int i = 0; i != Smart.Count; i++)
                   {
                       if(IntShopItem[15] < Smart[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Smart[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Smart[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Smart[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Smart[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Smart[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 4)
           {
               // Nout uses counter IntShopItem[16].
               if(IntShopItem[16] != Nout.Count)
               {
                   for(int i = 0; i != Nout.Count; i++)
                   {
                       if(IntShopItem[16] < Nout[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Nout[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Nout[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Nout[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Nout[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Nout[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
           if(index == 5)
           {
               // ProchGadj uses counter IntShopItem[17], the highest index read, which is why
               // IntShopItem needs 18 entries.
               if(IntShopItem[17] != ProchGadj.Count)
               {
                   for(int i = 0; i != ProchGadj.Count; i++)
                   {
                       if(IntShopItem[17] < ProchGadj[i].ID)
                       {
                           if(CheckButon != 4)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = ProchGadj[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = ProchGadj[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = ProchGadj[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = ProchGadj[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = ProchGadj[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
       }
       //PlayStationUiXBOX
       if(CheckShop == 5)
       {
           //consola
           if(index == 0)
           {
               // Console uses counter IntShopItem[11], which sits between the PC-shop and
               // phone-shop counters.
               if(IntShopItem[11] != Console.Count)
               {
                   for(int i = 0; i != Console.Count; i++)
                   {
                       if(IntShopItem[11] < Console[i].ID)
                       {
                           // Console allows three buttons instead of four, so ButtonGame slot 3
                           // stays unused while this shop is open.
                           if(CheckButon != 3)
                           {
                               GameObject tmp = Instantiate(prefab);
                               tmp.transform.SetParent(ShopBuyPanel[1].transform, false);

                               tmp.GetComponent<GamePrefab>().ID = Console[i].ID;
                               tmp.GetComponent<GamePrefab>().Icon.sprite = Console[tmp.GetComponent<GamePrefab>().ID - 1].Icon;
                               tmp.GetComponent<GamePrefab>().Name.text = Console[tmp.GetComponent<GamePrefab>().ID - 1].NameGame;
                               tmp.GetComponent<GamePrefab>().Price.text = Console[tmp.GetComponent<GamePrefab>().ID - 1].Price + " РУБ.";
                               tmp.GetComponent<GamePrefab>().Bonus.text = Console[i].BonusT;
                               ButtonGame[CheckButon] = tmp;
                               tmp.GetComponent<GamePrefab>().CheckButton = CheckButon;


                               CheckButon = CheckButon + 1;
                               ShopBuyPanel[0].SetActive(true);
                            }
                       }
                   }
               }
               else
               {
                   ErrorText.text = "В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ";
                   ShopBuyPanel[3].SetActive(true);
               }
           }
       }

   }
   /// <summary>
   /// Handles the purchase dialog by action code. Code 0 fills and shows the confirmation for item
   /// InfoID, 1 tries to buy it, 2 closes the confirmation, 3 closes the item list and destroys its
   /// buttons, and 4 moves the message panel. Codes 0 and 1 rely on CheckShop and CheckCotegoria
   /// from the last OpenShop and OpenCategoria calls and on InfoID being a valid one-based ID.
   /// </summary>
   public void BuyGame(int index)
   {
       if(index == 0)
       {
           // The panel is shown before its text is filled. If no shop and category pair matches
           // below, it appears with whatever text it last held.
           ShopBuyPanel[2].SetActive(true);
           //internet
           if(CheckShop == 1 && CheckCotegoria == 0)
           {
               // Name and price come from position InfoID - 1 of the selected list; for example,
               // InfoID 3 reads InternetB[2].
               ShopInfo[0].text = InternetB[InfoID - 1].NameGame;
               ShopInfo[1].text = InternetB[InfoID - 1].Price + " РУБ.";
           }

           //cameras
           if(CheckShop == 2)
           {
               // The camera categories mirror OpenCategoria's order: 0 AllCam, 1 EkshnCam, 2
               // WebCam, 3 CamP.
               if(CheckCotegoria == 0)
               {
                   ShopInfo[0].text = AllCam[InfoID - 1].NameGame;
                   ShopInfo[1].text = AllCam[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 1)
               {
                   ShopInfo[0].text = EkshnCam[InfoID - 1].NameGame;
                   ShopInfo[1].text = EkshnCam[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 2)
               {
                   ShopInfo[0].text = WebCam[InfoID - 1].NameGame;
                   ShopInfo[1].text = WebCam[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 3)
               {
                   ShopInfo[0].text = CamP[InfoID - 1].NameGame;
                   ShopInfo[1].text = CamP[InfoID - 1].Price + " РУБ.";
               }
           }

           //import
           if(CheckShop == 3)
           {
               // The PC-shop categories follow the same order as in OpenCategoria: PC, Mon, Mouse,
               // Klava, Naush, Micro.
               if(CheckCotegoria == 0)
               {
                   ShopInfo[0].text = PC[InfoID - 1].NameGame;
                   ShopInfo[1].text = PC[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 1)
               {
                   ShopInfo[0].text = Mon[InfoID - 1].NameGame;
                   ShopInfo[1].text = Mon[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 2)
               {
                   ShopInfo[0].text = Mouse[InfoID - 1].NameGame;
                   ShopInfo[1].text = Mouse[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 3)
               {
                   ShopInfo[0].text = Klava[InfoID - 1].NameGame;
                   ShopInfo[1].text = Klava[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 4)
               {
                   ShopInfo[0].text = Naush[InfoID - 1].NameGame;
                   ShopInfo[1].text = Naush[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 5)
               {
                   ShopInfo[0].text = Micro[InfoID - 1].NameGame;
                   ShopInfo[1].text = Micro[InfoID - 1].Price + " РУБ.";
               }
           }

           //phones
           if(CheckShop == 4)
           {
               // The phone-shop categories follow the same order as in OpenCategoria: Tel, Plansh,
               // Pleer, Smart, Nout, ProchGadj.
               if(CheckCotegoria == 0)
               {
                   ShopInfo[0].text = Tel[InfoID - 1].NameGame;
                   ShopInfo[1].text = Tel[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 1)
               {
                   ShopInfo[0].text = Plansh[InfoID - 1].NameGame;
                   ShopInfo[1].text = Plansh[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 2)
               {
                   ShopInfo[0].text = Pleer[InfoID - 1].NameGame;
                   ShopInfo[1].text = Pleer[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 3)
               {
                   ShopInfo[0].text = Smart[InfoID - 1].NameGame;
                   ShopInfo[1].text = Smart[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 4)
               {
                   ShopInfo[0].text = Nout[InfoID - 1].NameGame;
                   ShopInfo[1].text = Nout[InfoID - 1].Price + " РУБ.";
               }
               if(CheckCotegoria == 5)
               {
                   ShopInfo[0].text = ProchGadj[InfoID - 1].NameGame;
                   ShopInfo[1].text = ProchGadj[InfoID - 1].Price + " РУБ.";
               }
           }

           // The Console shop has only category 0.
           if(CheckShop == 5 && CheckCotegoria == 0)
           {
               ShopInfo[0].text = Console[InfoID - 1].NameGame;
               ShopInfo[1].text = Console[InfoID - 1].Price + " РУБ.";
           }
       }

       // Purchase attempt. Each branch needs three things together: enough Money, the item being
       // next in order (ID - 1 equal to the bought count) and a Price above 0. On success, Money
       // drops by Price, the counter rises by one, a bonus is applied, the item's button is
       // destroyed and the confirmation closes.
       if(index == 1)
       {

           if(CheckShop == 1 && CheckCotegoria == 0)
           {
               // Example: Money 500, IntShopItem[0] = 2, and InfoID 3 with Price 300. Since 3 - 1
               // equals 2 and 500 >= 300, Money becomes 200 and the counter 3, which makes ID 4
               // the next InternetB item that can be bought.
               if(CameraObject.Money >= InternetB[InfoID - 1].Price && InternetB[InfoID - 1].ID - 1 == IntShopItem[0] && InternetB[InfoID - 1].Price > 0)
               {
                   // The deduction happens only inside this branch, so a refused attempt leaves
                   // Money unchanged.
                   CameraObject.Money = CameraObject.Money - InternetB[InfoID - 1].Price;
                   // Raising the counter unlocks the next ID for purchase and also hides this ID
                   // from later OpenCategoria listings.
                   IntShopItem[0] = IntShopItem[0] + 1;
                   // The InternetB bonus is subtracted from PlayVideo[3], not added.
                   YouCam.PlayVideo[3] = YouCam.PlayVideo[3] - InternetB[InfoID - 1].BonusFloat;
                   // Destroying the button leaves a destroyed reference in ButtonGame. Unity's
                   // overloaded null check treats it as null, so BuyGame(3) skips it.
                   Destroy(ButtonGame[InfoButtonInt].gameObject);
                   // Closing the confirmation only on success keeps the dialog open after a
                   // refusal, with the message panel shown on top.
                   ShopBuyPanel[2].SetActive(false);
               }

               else if(InternetB[InfoID - 1].ID - 1 != IntShopItem[0])
               {
                       // Order is checked before money, so an out-of-order item shows this message
                       // even when Money is also too low.
                       ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                       ShopBuyPanel[3].SetActive(true);
               }
               else
               {
                       // Reached when the item is next in order but Money is below Price, or when
                       // Price is 0 or less, such as a price under 100 cut to 0 by CheckDonatShop.
                       ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                       ShopBuyPanel[3].SetActive(true);
               }
           }

           //cameras
           if(CheckShop == 2)
           {
               if(CheckCotegoria == 0)
               {
                   // The same three-part test as for InternetB, here against AllCam and counter
                   // IntShopItem[1].
                   if(CameraObject.Money >= AllCam[InfoID - 1].Price && AllCam[InfoID - 1].ID - 1 == IntShopItem[1] && AllCam[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - AllCam[InfoID - 1].Price;
                       IntShopItem[1] = IntShopItem[1] + 1;
                       // The AllCam bonus lowers PlayVideo[0].
                       YouCam.PlayVideo[0] = YouCam.PlayVideo[0] - AllCam[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(AllCam[InfoID - 1].ID - 1 != IntShopItem[1])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 1)
               {
                   if(CameraObject.Money >= EkshnCam[InfoID - 1].Price && EkshnCam[InfoID - 1].ID - 1 == IntShopItem[2] && EkshnCam[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - EkshnCam[InfoID - 1].Price;
                       IntShopItem[2] = IntShopItem[2] + 1;
                       // The EkshnCam bonus raises YouCam.DopProcPodpis by BonusFloat.
                       YouCam.DopProcPodpis = YouCam.DopProcPodpis + EkshnCam[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(EkshnCam[InfoID - 1].ID - 1 != IntShopItem[2])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 2)
               {
                   if(CameraObject.Money >= WebCam[InfoID - 1].Price && WebCam[InfoID - 1].ID - 1 == IntShopItem[3] && WebCam[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - WebCam[InfoID - 1].Price;
                       IntShopItem[3] = IntShopItem[3] + 1;
                       // The WebCam bonus raises YouCam.DopProcProsm.
                       YouCam.DopProcProsm = YouCam.DopProcProsm + WebCam[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(WebCam[InfoID - 1].ID - 1 != IntShopItem[3])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 3)
               {
                   if(CameraObject.Money >= CamP[InfoID - 1].Price && CamP[InfoID - 1].ID - 1 == IntShopItem[4] && CamP[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - CamP[InfoID - 1].Price;
                       IntShopItem[4] = IntShopItem[4] + 1;
                       // The CamP bonus raises CameraObject.DopUdacha, as Naush and Tel items also
                       // do.
                       CameraObject.DopUdacha = CameraObject.DopUdacha + CamP[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(CamP[InfoID - 1].ID - 1 != IntShopItem[4])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
           }

           //import
           if(CheckShop == 3)
           {
               if(CheckCotegoria == 0)
               {
                   // The PC category checks counter IntShopItem[5].
                   if(CameraObject.Money >= PC[InfoID - 1].Price && PC[InfoID - 1].ID - 1 == IntShopItem[5] && PC[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - PC[InfoID - 1].Price;
                       IntShopItem[5] = IntShopItem[5] + 1;
                       // The PC bonus lowers PlayVideo[2].
                       YouCam.PlayVideo[2] = YouCam.PlayVideo[2] - PC[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(PC[InfoID - 1].ID - 1 != IntShopItem[5])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 1)
               {
                   if(CameraObject.Money >= Mon[InfoID - 1].Price && Mon[InfoID - 1].ID - 1 == IntShopItem[6] && Mon[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Mon[InfoID - 1].Price;
                       IntShopItem[6] = IntShopItem[6] + 1;
                       // Mon adds its BonusInt, not BonusFloat, to DopXP; Nout does the same.
                       CameraObject.DopXP = CameraObject.DopXP + Mon[InfoID - 1].BonusInt;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Mon[InfoID - 1].ID - 1 != IntShopItem[6])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 2)
               {
                   if(CameraObject.Money >= Mouse[InfoID - 1].Price && Mouse[InfoID - 1].ID - 1 == IntShopItem[7] && Mouse[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Mouse[InfoID - 1].Price;
                       IntShopItem[7] = IntShopItem[7] + 1;
                       // Mouse, Klava and Plansh all add BonusFloat to the same DopObmenIO total,
                       // so their bonuses stack.
                       CameraObject.DopObmenIO = CameraObject.DopObmenIO + Mouse[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Mouse[InfoID - 1].ID - 1 != IntShopItem[7])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 3)
               {
                   if(CameraObject.Money >= Klava[InfoID - 1].Price && Klava[InfoID - 1].ID - 1 == IntShopItem[8] && Klava[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Klava[InfoID - 1].Price;
                       IntShopItem[8] = IntShopItem[8] + 1;
                       CameraObject.DopObmenIO = CameraObject.DopObmenIO + Klava[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Klava[InfoID - 1].ID - 1 != IntShopItem[8])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 4)
               {
                   if(CameraObject.Money >= Naush[InfoID - 1].Price && Naush[InfoID - 1].ID - 1 == IntShopItem[9] && Naush[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Naush[InfoID - 1].Price;
                       IntShopItem[9] = IntShopItem[9] + 1;
                       // The Naush bonus goes to DopUdacha, the field CamP and Tel also raise.
                       CameraObject.DopUdacha = CameraObject.DopUdacha + Naush[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Naush[InfoID - 1].ID - 1 != IntShopItem[9])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 5)
               {
                   if(CameraObject.Money >= Micro[InfoID - 1].Price && Micro[InfoID - 1].ID - 1 == IntShopItem[10] && Micro[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Micro[InfoID - 1].Price;
                       IntShopItem[10] = IntShopItem[10] + 1;
                       // Micro shares DopProcProsm with WebCam and Pleer.
                       YouCam.DopProcProsm = YouCam.DopProcProsm + Micro[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Micro[InfoID - 1].ID - 1 != IntShopItem[10])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
           }

           //phones
           if(CheckShop == 4)
           {
               if(CheckCotegoria == 0)
               {
                   // Tel checks counter IntShopItem[12], skipping index 11, which Console uses.
                   if(CameraObject.Money >= Tel[InfoID - 1].Price && Tel[InfoID - 1].ID - 1 == IntShopItem[12] && Tel[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Tel[InfoID - 1].Price;
                       IntShopItem[12] = IntShopItem[12] + 1;
                       CameraObject.DopUdacha = CameraObject.DopUdacha + Tel[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Tel[InfoID - 1].ID - 1 != IntShopItem[12])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 1)
               {
                   if(CameraObject.Money >= Plansh[InfoID - 1].Price && Plansh[InfoID - 1].ID - 1 == IntShopItem[13] && Plansh[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Plansh[InfoID - 1].Price;
                       IntShopItem[13] = IntShopItem[13] + 1;
                       // The Plansh bonus adds to DopObmenIO alongside Mouse and Klava.
                       CameraObject.DopObmenIO = CameraObject.DopObmenIO + Plansh[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Plansh[InfoID - 1].ID - 1 != IntShopItem[13])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 2)
               {
                   if(CameraObject.Money >= Pleer[InfoID - 1].Price && Pleer[InfoID - 1].ID - 1 == IntShopItem[14] && Pleer[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Pleer[InfoID - 1].Price;
                       IntShopItem[14] = IntShopItem[14] + 1;
                       // The Pleer bonus raises YouCam.DopProcProsm.
                       YouCam.DopProcProsm = YouCam.DopProcProsm + Pleer[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Pleer[InfoID - 1].ID - 1 != IntShopItem[14])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 3)
               {
                   if(CameraObject.Money >= Smart[InfoID - 1].Price && Smart[InfoID - 1].ID - 1 == IntShopItem[15] && Smart[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Smart[InfoID - 1].Price;
                       IntShopItem[15] = IntShopItem[15] + 1;
                       // Smart shares DopProcPodpis with EkshnCam.
                       YouCam.DopProcPodpis = YouCam.DopProcPodpis + Smart[InfoID - 1].BonusFloat;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Smart[InfoID - 1].ID - 1 != IntShopItem[15])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 4)
               {
                   if(CameraObject.Money >= Nout[InfoID - 1].Price && Nout[InfoID - 1].ID - 1 == IntShopItem[16] && Nout[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - Nout[InfoID - 1].Price;
                       IntShopItem[16] = IntShopItem[16] + 1;
                       // The Nout bonus is an int added to DopXP, like Mon.
                       CameraObject.DopXP = CameraObject.DopXP + Nout[InfoID - 1].BonusInt;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(Nout[InfoID - 1].ID - 1 != IntShopItem[16])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
               if(CheckCotegoria == 5)
               {
                   if(CameraObject.Money >= ProchGadj[InfoID - 1].Price && ProchGadj[InfoID - 1].ID - 1 == IntShopItem[17] && ProchGadj[InfoID - 1].Price > 0)
                   {
                       CameraObject.Money = CameraObject.Money - ProchGadj[InfoID - 1].Price;
                       IntShopItem[17] = IntShopItem[17] + 1;
                       // ProchGadj adds BonusInt to DopBiznes, while Console below adds BonusFloat
                       // to the same field.
                       CameraObject.DopBiznes = CameraObject.DopBiznes + ProchGadj[InfoID - 1].BonusInt;
                       Destroy(ButtonGame[InfoButtonInt].gameObject);
                       ShopBuyPanel[2].SetActive(false);
                   }

                   else if(ProchGadj[InfoID - 1].ID - 1 != IntShopItem[17])
                   {
                           ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                           ShopBuyPanel[3].SetActive(true);
                   }
                   else
                   {
                           ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                           ShopBuyPanel[3].SetActive(true);
                   }
               }
           }

           //PlayStationUiXBOX
           if(CheckShop == 5 && CheckCotegoria == 0)
           {
               // Console checks counter IntShopItem[11] with the same three conditions.
               if(CameraObject.Money >= Console[InfoID - 1].Price && Console[InfoID - 1].ID - 1 == IntShopItem[11] && Console[InfoID - 1].Price > 0)
               {
                   CameraObject.Money = CameraObject.Money - Console[InfoID - 1].Price;
                   IntShopItem[11] = IntShopItem[11] + 1;
                   // The Console bonus uses BonusFloat into DopBiznes.
                   CameraObject.DopBiznes = CameraObject.DopBiznes + Console[InfoID - 1].BonusFloat;
                   Destroy(ButtonGame[InfoButtonInt].gameObject);
                   ShopBuyPanel[2].SetActive(false);
               }

               else if(Console[InfoID - 1].ID - 1 != IntShopItem[11])
               {
                   ErrorText.text = "ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ";
                   ShopBuyPanel[3].SetActive(true);
               }
               else
               {
                   ErrorText.text = "ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО";
                   ShopBuyPanel[3].SetActive(true);
               }
           }

           // Saving runs after every code-1 call, whether or not a purchase happened, so the
           // stored text matches IntShopItem after each attempt.
           SaveStringShop();
       }

       if(index == 2)
       {
           // Closes only the confirmation; the spawned buttons and CheckButon are left as they
           // are.
           ShopBuyPanel[2].SetActive(false);
       }
       // Closing the list clears both the buttons and CheckButon. Without the reset, the cap of 4
       // would block the next OpenCategoria.
       if(index == 3)
       {
           ShopBuyPanel[0].SetActive(false);
           // The loop covers every ButtonGame slot, including slots this listing never filled.
           for(int i = 0; i != ButtonGame.Length; i++)
           {
               // Skips empty slots and buttons already destroyed by a purchase.
               if(ButtonGame[i] != null)
               {
                   Destroy(ButtonGame[i].gameObject);
               }
           }
           // Reset so the next OpenCategoria starts filling at ButtonGame[0].
           CheckButon = 0;
       }
       if(index == 4)
       {
           // Moves the message panel to (0, 6000) instead of deactivating it.
           ShopBuyPanel[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 6000);
       }
   }

   //Секция сохранения и загрузки savestring
   public void SaveStringShop()
   {
       // Cleared to null. Using += on a null string treats it as empty, so the first value begins
       // the text.
       SaveOneStringShop = null;


       // Each value is followed by a comma; for example, counts 3, 0 and 2 give 3,0,2, with a
       // trailing comma.
       for(int i = 0; i != IntShopItem.Length; i++)
           SaveOneStringShop += IntShopItem[i] +",";

       // Stored under the same SaveShop key that Awake checks before calling LoadStringShop.
       ObscuredPrefs.SetString("SaveShop", SaveOneStringShop);
   }
   /// <summary>
   /// Parses the saved counters back into IntShopItem by position. The stored text must hold at
   /// least IntShopItem.Length pieces, since LoadShop[i] is read for every index, and each
   /// non-empty piece must be an integer for int.Parse.
   /// </summary>
   public void LoadStringShop()
   {
       SaveOneStringShop = ObscuredPrefs.GetString("SaveShop");
       // The expression ","[0] is the comma character. Because of the trailing comma, three saved
       // values split into four pieces, the last one empty.
       LoadShop = SaveOneStringShop.Split(","[0]);
       // The loop runs over IntShopItem, not LoadShop, so the extra trailing piece is never read.
       for(int i = 0; i != IntShopItem.Length; i++)
       {
           // Empty pieces are skipped and leave that counter at its current value.
           if(LoadShop[i] != string.Empty)
               IntShopItem[i] = int.Parse (LoadShop[i]);
       }
   }
}
