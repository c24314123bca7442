/*
 * Shows a store panel with a single remove-ads purchase. Awake finds the close sprite, the buy
 * button and three text meshes by scene name, and hooks the buy button to Utils.PurchaseLicense
 * with the remove-ads product key. Show activates the panel, sets the close sprite and copies the
 * name, description and price strings from Utils into the labels, committing each; Hide only
 * deactivates the panel.
 */
namespace Dig
{
	public class StoreScreen : UnityEngine.MonoBehaviour
    {
		public bool IsMainGame = false;

		private tk2dSlicedSprite CloseButton;
        private tk2dButton BuyRemoveAdsButton;
        private tk2dTextMesh IAP_RemoveAdsName;
        private tk2dTextMesh IAP_RemoveAdsDescription;
        private tk2dTextMesh IAP_RemoveAdsPrice;

        void Awake()
        {
			CloseButton = UnityEngine.GameObject.Find("StoreButton_Close").GetComponent<tk2dSlicedSprite>();
            BuyRemoveAdsButton = UnityEngine.GameObject.Find("StoreButton_BuyRemoveAds").GetComponent<tk2dButton>();
            IAP_RemoveAdsName = UnityEngine.GameObject.Find("IAP_RemoveAdsName").GetComponent<tk2dTextMesh>();
            IAP_RemoveAdsDescription = UnityEngine.GameObject.Find("IAP_RemoveAdsDescription").GetComponent<tk2dTextMesh>();
            IAP_RemoveAdsPrice = UnityEngine.GameObject.Find("IAP_RemoveAdsPrice").GetComponent<tk2dTextMesh>();

            BuyRemoveAdsButton.ButtonPressedEvent += HandleBuyRemoveAdsButtonButtonPressedEvent;
        }

        void HandleBuyRemoveAdsButtonButtonPressedEvent(tk2dButton source)
        {
            // Each press starts a purchase for the remove-ads product key held in Utils.
            Common.Utils.PurchaseLicense(Common.Utils.PRODUCT_KEY_REMOVE_ADS);
        }

        void Start()
        {
        }

        void Update()
        {
        }

        public void Show()
        {
            this.gameObject.SetActive(true);
			if (CloseButton != null) { CloseButton.SetSprite("MenuButton"); }

            // The text is read from Utils on every Show, so values that change there after Awake
            // appear the next time the panel opens.
            IAP_RemoveAdsName.text = Common.Utils.IAP_Name;
            IAP_RemoveAdsName.Commit();
            IAP_RemoveAdsDescription.text = Common.Utils.IAP_Description;
            IAP_RemoveAdsDescription.Commit();
            IAP_RemoveAdsPrice.text = Common.Utils.IAP_Price;
            IAP_RemoveAdsPrice.Commit();
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
