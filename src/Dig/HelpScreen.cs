/*
 * Drives a help menu with two panels: an index of category buttons and a scrolling panel of cards.
 * Awake finds the scene objects by name and subscribes one handler to every button tagged for this
 * menu. Each press goes through a switch to a category view, a page step or the index, and every
 * press ends by updating the arrow buttons. Each category view first calls SetupHelpDetail, which
 * resets the page counter, snaps the card canvas back to x = 0 and hides all cards. It then either
 * creates that category's cards once or reactivates the cached ones, placed 600 units apart per
 * page to match the 600-unit scroll step.
 */
using Dig.Common;
using UnityEngine;
using System.Collections.Generic;
using Dig;

namespace Dig
{
    public class HelpScreen : MonoBehaviour
    {
        /// <summary>
        /// Card prefabs, one per category, each cloned under the card canvas by the matching
        /// Instantiate method. Prefab_Tower is not placed itself but is handed to each tower card's
        /// Show.
        /// </summary>
        public GameObject Prefab_HelpResourceCard;
        public GameObject Prefab_HelpTowerCard;
        public GameObject Prefab_HelpSupportCard;
        public GameObject Prefab_HelpEnemyCard;
        public GameObject Prefab_HelpMineCard;
        public GameObject Prefab_Tower;

        /// <summary>
        /// All of these are resolved by name in Awake, so the scene must already contain objects
        /// with exactly these names when this component wakes.
        /// </summary>
        private GameObject HelpIndexScreen;
        private GameObject HelpScrollScreen;
        private ScrollScript HelpCardsCanvas;
        private tk2dTextMesh HelpNavigationLabel;
        private tk2dSprite HelpArrowButton_Left;
        private tk2dSprite HelpArrowButton_Right;

        /// <summary>
        /// Per-category card caches. An empty list is the signal to create that category's cards;
        /// once filled, the cards are only hidden and reactivated, and the lists are not rebuilt.
        /// </summary>
        private List<HelpResourceCard> resourceCards = new List<HelpResourceCard>();
        private List<HelpTowerCard> towerCards = new List<HelpTowerCard>();
        private List<HelpSupportCard> supportCards = new List<HelpSupportCard>();
        private List<HelpEnemyCard> enemyCards = new List<HelpEnemyCard>();
        private List<HelpMineCard> mineCards = new List<HelpMineCard>();

        /// <summary>
        /// Page of the open category, counted from 1, and that category's page count.
        /// SetupHelpDetail resets both, and the arrow handlers and UpdateArrowButtons read them.
        /// </summary>
        private int pageNumber = 1;
        private int pageNumberMax = 2;

        void Awake()
        {
            HelpIndexScreen = GameObject.Find("HelpIndexScreen");
            HelpScrollScreen = GameObject.Find("HelpScrollScreen");
            HelpCardsCanvas = GameObject.Find("HelpCardsCanvas").GetComponent<ScrollScript>();
            HelpNavigationLabel = GameObject.Find("HelpNavigationLabel").GetComponent<tk2dTextMesh>();
            HelpArrowButton_Left = GameObject.Find("HelpArrowButton_Left").GetComponent<tk2dSprite>();
            HelpArrowButton_Right = GameObject.Find("HelpArrowButton_Right").GetComponent<tk2dSprite>();

            // Every object with this tag must carry a tk2dButton, because the GetComponent result
            // is used directly; all of them share the single handler below.
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("HelpMenuButton"))
            {
                obj.GetComponent<tk2dButton>().ButtonPressedEvent += HandleButtonPressedEvent;
            }
        }

        void Start()
        {
        }

        void Update()
        {
        }

        /// <summary>
        /// Always opens on the index panel, whichever category was open when the screen was last
        /// hidden.
        /// </summary>
        public void Show()
        {
            ShowHelpIndex();

            gameObject.SetActive(true);
        }

        /// <summary>
        /// Acts as a back step: unless forced, an open category panel returns to the index and the
        /// method reports false, meaning the help screen stays open. A forced hide, or a hide from
        /// the index, deactivates both panels and this object and returns true.
        /// </summary>
        public bool Hide(bool forceHide)
        {
            if (!forceHide && HelpScrollScreen.activeSelf)
            {
                ShowHelpIndex();
                return false;
            }

            HelpIndexScreen.SetActive(false);
            HelpScrollScreen.SetActive(false);

            gameObject.SetActive(false);

            return true;
        }

        /// <summary>
        /// Dispatches on the pressed button's object name, so a button renamed in the scene no
        /// longer reaches its case. Names that match no case still reach the arrow update below.
        /// </summary>
        void HandleButtonPressedEvent(tk2dButton source)
        {
            switch (source.name)
            {
                case "HelpButton_Resources":
                    Utils.LogEvent("Navigation Events", "View Help", "Resources");

                    ShowResourceTypes(); 
                    break;

                case "HelpButton_Towers":
                    Utils.LogEvent("Navigation Events", "View Help", "Towers");

                    ShowTowerTypes();
                    break;

                case "HelpButton_Support":
                    Utils.LogEvent("Navigation Events", "View Help", "Support");

                    ShowSupportTypes();
                    break;

                case "HelpButton_Enemies":
                    Utils.LogEvent("Navigation Events", "View Help", "Enemies");

                    ShowEnemyTypes();
                    break;

                case "HelpButton_Mines":
                    Utils.LogEvent("Navigation Events", "View Help", "Mines");

                    ShowMineTypes();
                    break;

                case "HelpArrowButton_Left":
                    NavigateLeft();
                    break;

                case "HelpArrowButton_Right":
                    NavigateRight();
                    break;

                case "HelpButton_Back":
                    ShowHelpIndex();
                    break;
            }

            // Runs after every press so the arrows match the page state just set; after a category
            // opens, pageNumber is 1, so the left arrow is hidden.
            UpdateArrowButtons();
        }

        void ShowHelpIndex()
        {
            HelpIndexScreen.SetActive(true);
            HelpScrollScreen.SetActive(false);
        }

        /// <summary>
        /// Steps back one page and eases the canvas over 0.5 s so that page n sits at x = (n - 1) *
        /// -600, keeping the canvas y and z. Going from page 3 to page 2 targets x = -600. On page
        /// 1 nothing happens.
        /// </summary>
        void NavigateLeft()
        {
            if (pageNumber > 1)
            {
                pageNumber--;
                HelpCardsCanvas.ScrollToPosition(
                    new Vector3((pageNumber - 1) * -600.0f, HelpCardsCanvas.transform.localPosition.y, HelpCardsCanvas.transform.localPosition.z),
                    0.5f,
                    ScrollScript.ScrollType.EaseInAndOut);
            }
        }

        /// <summary>
        /// Mirror of NavigateLeft, bounded by pageNumberMax. With three tower pages, going from
        /// page 2 to page 3 targets x = -1200, which brings the cards placed at x = 1200 into view.
        /// </summary>
        void NavigateRight()
        {
            if (pageNumber < pageNumberMax)
            {
                pageNumber++;
                HelpCardsCanvas.ScrollToPosition(
                    new Vector3((pageNumber - 1) * -600.0f, HelpCardsCanvas.transform.localPosition.y, HelpCardsCanvas.transform.localPosition.z), 
                    0.5f, 
                    ScrollScript.ScrollType.EaseInAndOut);
            }
        }

        /// <summary>
        /// Two pages: four cards down the first page in 110-unit steps, and two more at x = 600 on
        /// page 2.
        /// </summary>
        void ShowResourceTypes()
        {
            SetupHelpDetail("RESOURCE TYPES", 2);

            if (resourceCards.Count == 0)
            {
                resourceCards.Add(InstantiateResourceCard(Utils.TileType.Gold, 0.0f, 0.0f));
                resourceCards.Add(InstantiateResourceCard(Utils.TileType.Crystal, 0.0f, -110.0f));
                resourceCards.Add(InstantiateResourceCard(Utils.TileType.Relic, 0.0f, -220.0f));
                resourceCards.Add(InstantiateResourceCard(Utils.TileType.Skull, 0.0f, -330.0f));
                resourceCards.Add(InstantiateResourceCard(Utils.TileType.Rock, 600.0f, 0.0f));
                resourceCards.Add(InstantiateResourceCard(Utils.TileType.Lava, 600.0f, -110.0f));
            }
            else
            {
                foreach (HelpResourceCard card in resourceCards)
                {
                    card.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Nine tower cards in three pages of three. Each page is 600 units to the right of the
        /// last, and the rows are 170 units apart.
        /// </summary>
        void ShowTowerTypes()
        {
            SetupHelpDetail("DEFENCE TOWERS", 3);

            if (towerCards.Count == 0)
            {
                towerCards.Add(InstantiateTowerCard(Utils.TowerType.IceBolt, 0.0f, 10.0f));
                towerCards.Add(InstantiateTowerCard(Utils.TowerType.Fire, 0.0f, -160.0f));
                towerCards.Add(InstantiateTowerCard(Utils.TowerType.Lightning, 0.0f, -330.0f));

                towerCards.Add(InstantiateTowerCard(Utils.TowerType.FrostBolt, 600.0f, 10.0f));
                towerCards.Add(InstantiateTowerCard(Utils.TowerType.Rapid, 600.0f, -160.0f));
                towerCards.Add(InstantiateTowerCard(Utils.TowerType.Branching, 600.0f, -330.0f));

                towerCards.Add(InstantiateTowerCard(Utils.TowerType.LongBolt, 1200.0f, 10.0f));
                towerCards.Add(InstantiateTowerCard(Utils.TowerType.Splash, 1200.0f, -160.0f));
                towerCards.Add(InstantiateTowerCard(Utils.TowerType.Charging, 1200.0f, -330.0f));
            }
            else
            {
                foreach (HelpTowerCard card in towerCards)
                {
                    card.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// A single page, so UpdateArrowButtons hides both arrows after this view opens.
        /// </summary>
        void ShowSupportTypes()
        {
            SetupHelpDetail("SUPPORT TOWERS", 1);

            if (supportCards.Count == 0)
            {
                supportCards.Add(InstantiateSupportCard(Utils.SupportType.Damage, 0.0f, 0.0f));
                supportCards.Add(InstantiateSupportCard(Utils.SupportType.Range, 0.0f, -110.0f));
                supportCards.Add(InstantiateSupportCard(Utils.SupportType.XP, 0.0f, -220.0f));
            }
            else
            {
                foreach (HelpSupportCard card in supportCards)
                {
                    card.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Four pages. Pages 1 to 3 list the same five enemy types at levels 1, 2 and 3, and page 4
        /// holds the three levels of Ultimate. Rows are 98 units apart, starting at y = 6.
        /// </summary>
        void ShowEnemyTypes()
        {
            SetupHelpDetail("ENEMY TYPES", 4);

            if (enemyCards.Count == 0)
            {
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Water, 1, 0.0f, 6.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Lightning, 1, 0.0f, -92.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Grass, 1, 0.0f, -190.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Fire, 1, 0.0f, -288.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Earth, 1, 0.0f, -386.0f));

                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Water, 2, 600.0f, 6.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Lightning, 2, 600.0f, -92.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Grass, 2, 600.0f, -190.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Fire, 2, 600.0f, -288.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Earth, 2, 600.0f, -386.0f));

                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Water, 3, 1200.0f, 6.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Lightning, 3, 1200.0f, -92.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Grass, 3, 1200.0f, -190.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Fire, 3, 1200.0f, -288.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Earth, 3, 1200.0f, -386.0f));

                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Ultimate, 1, 1800.0f, 6.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Ultimate, 2, 1800.0f, -92.0f));
                enemyCards.Add(InstantiateEnemyCard(Utils.EnemyType.Ultimate, 3, 1800.0f, -190.0f));
            }
            else
            {
                foreach (HelpEnemyCard card in enemyCards)
                {
                    card.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Two mine cards on a single page.
        /// </summary>
        void ShowMineTypes()
        {
            SetupHelpDetail("MINE TYPES", 1);

            if (mineCards.Count == 0)
            {
                mineCards.Add(InstantiateMineCard(Utils.MineType.Damage, 0.0f, 0.0f));
                mineCards.Add(InstantiateMineCard(Utils.MineType.Freeze, 0.0f, -110.0f));
            }
            else
            {
                foreach (HelpMineCard card in mineCards)
                {
                    card.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Common setup for every category. HideAllCards must run before the caller creates or
        /// reactivates its own cards; otherwise cards from the previously viewed category would
        /// stay visible on the shared canvas. The canvas is set to x = 0 directly rather than
        /// scrolled, so a category always opens on its first page with pageNumber = 1.
        /// </summary>
        void SetupHelpDetail(string title, int numberOfPages)
        {
            HelpNavigationLabel.text = title;
            HideAllCards();
            // tk2dTextMesh applies a changed text only when committed.
            HelpNavigationLabel.Commit();

            pageNumber = 1;
            pageNumberMax = numberOfPages;
            HelpCardsCanvas.transform.localPosition = new Vector3(0.0f, HelpCardsCanvas.transform.localPosition.y, HelpCardsCanvas.transform.localPosition.z);

            HelpIndexScreen.SetActive(false);
            HelpScrollScreen.SetActive(true);
        }

        /// <summary>
        /// The left arrow shows on any page but the first, and the right arrow on any page but the
        /// last; with pageNumberMax = 1 both are hidden.
        /// </summary>
        void UpdateArrowButtons()
        {
            HelpArrowButton_Left.gameObject.SetActive(pageNumber != 1);
            HelpArrowButton_Right.gameObject.SetActive(pageNumber != pageNumberMax);
        }

        /// <summary>
        /// Clones the prefab and parents it to the scrolling canvas so it moves with page scrolls.
        /// It places the card at the given local offset with z = 0, then fills it for the type. The
        /// other Instantiate methods follow the same steps.
        /// </summary>
        HelpResourceCard InstantiateResourceCard(Utils.TileType type, float x, float y)
        {
            GameObject card = (GameObject)Instantiate(Prefab_HelpResourceCard);
            HelpResourceCard cardController = card.GetComponent<HelpResourceCard>();

            card.transform.parent = HelpCardsCanvas.transform;
            card.transform.localPosition = new Vector3(x, y, 0.0f);

            cardController.Show(type);

            return cardController;
        }

        HelpTowerCard InstantiateTowerCard(Utils.TowerType type, float x, float y)
        {
            GameObject card = (GameObject)Instantiate(Prefab_HelpTowerCard);
            HelpTowerCard cardController = card.GetComponent<HelpTowerCard>();

            card.transform.parent = HelpCardsCanvas.transform;
            card.transform.localPosition = new Vector3(x, y, 0.0f);

            cardController.Show(type, Prefab_Tower);

            return cardController;
        }

        HelpSupportCard InstantiateSupportCard(Utils.SupportType type, float x, float y)
        {
            GameObject card = (GameObject)Instantiate(Prefab_HelpSupportCard);
            HelpSupportCard cardController = card.GetComponent<HelpSupportCard>();

            card.transform.parent = HelpCardsCanvas.transform;
            card.transform.localPosition = new Vector3(x, y, 0.0f);

            cardController.Show(type);

            return cardController;
        }

        /// <summary>
        /// Like the other builders, but also passes the level to the card, so one prefab shows each
        /// enemy tier.
        /// </summary>
        HelpEnemyCard InstantiateEnemyCard(Utils.EnemyType type, int level, float x, float y)
        {
            GameObject card = (GameObject)Instantiate(Prefab_HelpEnemyCard);
            HelpEnemyCard cardController = card.GetComponent<HelpEnemyCard>();

            card.transform.parent = HelpCardsCanvas.transform;
            card.transform.localPosition = new Vector3(x, y, 0.0f);

            cardController.Show(type, level);

            return cardController;
        }

        HelpMineCard InstantiateMineCard(Utils.MineType type, float x, float y)
        {
            GameObject card = (GameObject)Instantiate(Prefab_HelpMineCard);
            HelpMineCard cardController = card.GetComponent<HelpMineCard>();

            card.transform.parent = HelpCardsCanvas.transform;
            card.transform.localPosition = new Vector3(x, y, 0.0f);

            cardController.Show(type);

            return cardController;
        }

        /// <summary>
        /// Deactivates rather than destroys, so the caches stay intact and a later visit only
        /// reactivates the cards.
        /// </summary>
        void HideAllCards()
        {
            foreach (HelpResourceCard card in resourceCards)
            {
                card.gameObject.SetActive(false);
            }

            foreach (HelpTowerCard card in towerCards)
            {
                card.gameObject.SetActive(false);
            }

            foreach (HelpSupportCard card in supportCards)
            {
                card.gameObject.SetActive(false);
            }

            foreach (HelpEnemyCard card in enemyCards)
            {
                card.gameObject.SetActive(false);
            }

            foreach (HelpMineCard card in mineCards)
            {
                card.gameObject.SetActive(false);
            }
        }
    }
}
