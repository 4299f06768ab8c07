/*
 * Turns the current NativeType into values on CustomPopUpScript's static fields, then asks its
 * single instance to show the pop-up. Each case picks a button layout and button texts from
 * PlayerManagment, and the shared PopUp step adds the title, message and click-event name before
 * opening. Those fields are static and are only ever overwritten, so any field this request does
 * not set keeps whatever an earlier request left there.
 */
namespace AlneZo
{
    /// <summary>
    /// Opens the pop-up that PlayerManagment.NativeType names, with its texts, through the game's
    /// own CustomPopUpScript, which stands for the native dialog.
    /// </summary>
    public static class MobileNativeRequest
    {
        public static void NativeRequest()
        {
            // A NativeType with no case below sets nothing and opens no pop-up.
            switch (PlayerManagment.NativeType)
            {
                case PlayerManagment.NativePopType.Internet:
                    // The one-button layout takes its text from ButtonText0, not from the Text1
                    // and Text2 that TwoButtons fills, and it gets an empty click-event name.
                    CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.OneButton;
                    CustomPopUpScript.CustomPopUpButtonText0 = PlayerManagment.InternetButtonContent;
                    PopUp(PlayerManagment.Internettitle, PlayerManagment.InternetMessage, string.Empty);
                    break;
                // Both rating types show the same texts and the same event name, so nothing in the
                // pop-up tells them apart.
                case PlayerManagment.NativePopType.RatingButton:
                case PlayerManagment.NativePopType.CompulsoryRating:
                    TwoButtons(PlayerManagment.RatingRateNowButtonContent, PlayerManagment.RatingLaterButtonContent);
                    PopUp(PlayerManagment.RatingTitle, PlayerManagment.RatingMessage, "Lets_Upgrade");
                    break;
                case PlayerManagment.NativePopType.MoreGamesShow:
                    TwoButtons(PlayerManagment.MoreGamesButtonContent, PlayerManagment.MoreGamesNoButtonContent);
                    PopUp(PlayerManagment.MoreGamesTitle, PlayerManagment.MoreGamesMessage, "More_Games");
                    break;
                case PlayerManagment.NativePopType.GoHome:
                    TwoButtons(PlayerManagment.GoHomeButtonContent, PlayerManagment.GoHomeNoButtonContent);
                    PopUp(PlayerManagment.GoHomeTitle, PlayerManagment.GoHomeMessage, "Home_Screen");
                    break;
                case PlayerManagment.NativePopType.ResetPage:
                    TwoButtons(PlayerManagment.ResetPageButtonContent, PlayerManagment.ResetPageNoButtonContent);
                    PopUp(PlayerManagment.ResetPageTitle, PlayerManagment.ResetPageMessage, "Reset_Screen");
                    break;
                case PlayerManagment.NativePopType.HomeRemoveAds:
                    TwoButtons(PlayerManagment.HomeRemoveAdsButtonContent, PlayerManagment.HomeRemoveAdsNoButtonContent);
                    PopUp(PlayerManagment.HomeRemoveAdsTitle, PlayerManagment.HomeRemoveAdsMessage, "Home_Remove_Ad");
                    break;
            }
        }

        /// <summary>
        /// Sets the layout and texts but opens nothing, so each caller follows it with PopUp.
        /// </summary>
        static void TwoButtons(string yes, string no)
        {
            CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.TwoButton;
            CustomPopUpScript.CustomPopUpButtonText1 = yes;
            CustomPopUpScript.CustomPopUpButtonText2 = no;
        }

        /// <summary>
        /// Opening comes last, after all three fields are set, so CustomPopUp runs with this
        /// request's values; it needs CustomPopUpScript.Instance to be assigned already.
        /// </summary>
        static void PopUp(string title, string message, string clickEvent)
        {
            CustomPopUpScript.CustomPopUpTitle = title;
            CustomPopUpScript.CustomPopUpMsg = message;
            CustomPopUpScript.CustomPopUpButtonClickEvent = clickEvent;
            CustomPopUpScript.Instance.CustomPopUp();
        }
    }
}
