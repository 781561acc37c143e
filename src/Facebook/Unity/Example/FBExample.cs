/*
 * Menu built on MenuBase. Start calls FB.Init with OnInitComplete and OnHideUnity as callbacks and
 * records the app id in Status. The public facebookloginExample and facebookshareExample call
 * FB.Init first when FB.IsInitialized is false, then log in with read permissions. The share path
 * then passes the four share fields to FB.ShareLink. Outcomes go to the inherited HandleResult,
 * and Status and LastResponse record each step.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;
    using UnityEngine;
    using System;
    using Facebook.Unity;

    internal sealed class FBExample : MenuBase
    {

       /// <summary>
       /// The link and image strings are wrapped in Uri, which throws UriFormatException unless
       /// each is an absolute URI.
       /// </summary>
       string shareLink =
            "https://store.example/apps/details?id=com.example.fightgame";

        string shareTitle =
            "Wrestling Games 2K18 - Real Stars Revolution";

        string shareDescription =
            "Authentic Wrestling Moves Like Chair Shot, Suplex, Tombstone, Pile Driver";

        string shareImage =
           "https://images.example/share.png";
        private void Start()
        {
            // Example Initialization
            FB.Init(this.OnInitComplete, this.OnHideUnity);
            this.Status = "FB.Init() called with " + FB.AppId;
        }

        /// <summary>
        /// Tells MenuBase this menu has no back button.
        /// </summary>
        protected override bool ShowBackButton()
        {
            return false;
        }

        private void Update()
        {
            if (FB.IsInitialized)
            {
            }
            if (FB.IsInitialized)
            {
            }
        }

        /// <summary>
        /// Draws nothing here; the public methods drive this screen.
        /// </summary>
        protected override void GetGui()
        {
            
        }

       

        // Example method to fire a Facebook login with basic permissions
        private void CallFBLogin()
        {
            // HandleResult receives the login outcome.
            var perms = new List<string>() { "public_profile", "email", "user_friends"};
            FB.LogInWithReadPermissions(perms, this.HandleResult);
        }

        // Example method to fire a Facebook login with publish_actions permission
        private void CallFBLoginForPublish()
        {
            // It is generally good behavior to split asking for read and publish
            // permissions rather than ask for them all at once.
            //
            // In your own game, consider postponing this call until the moment
            // you actually need it.
            var perms = new List<string>() { "publish_actions" };
            FB.LogInWithPublishPermissions(perms, this.HandleResult);
        }
         
        // Example method to logout of Facebook
        private void CallFBLogout()
        {
            FB.LogOut();
        }

      

      

       
        /// <summary>
        /// First FB.Init callback; records success in Status and LastResponse.
        /// </summary>
        private void OnInitComplete()
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = "Success Response: OnInitComplete Called\n";
            string logMessage = string.Format(
                "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
                FB.IsLoggedIn,
                FB.IsInitialized);
            if (AccessToken.CurrentAccessToken != null)
            {
               
                
            }
        }

        /// <summary>
        /// Second FB.Init callback; records isGameShown in LastResponse.
        /// </summary>
        private void OnHideUnity(bool isGameShown)
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = string.Format("Success Response: OnHideUnity Called {0}\n", isGameShown);
        }


        /// <summary>
        /// When not initialised, FB.Init and CallFBLogin run back to back in the same call, without
        /// waiting for OnInitComplete.
        /// </summary>
        public void facebookloginExample()
        {
            if (FB.IsInitialized)
            {
                this.CallFBLogin();
                this.Status = "Login called";
            }
            else
            {
                FB.Init(this.OnInitComplete, this.OnHideUnity);
                this.Status = "FB.Init() called with " + FB.AppId;
                this.CallFBLogin();
                this.Status = "Login called";
            }
  
        }

		/// <summary>
		/// There are three paths. Initialised and logged in shares at once. Initialised but logged
		/// out starts a login and then shares in the same call. Not initialised runs init, login
		/// and share back to back. Every path shares the same four fields and uses HandleResult.
		/// </summary>
		public void facebookshareExample(){


            if (FB.IsInitialized)
			{
                if (FB.IsLoggedIn)
                {

                    FB.ShareLink(new Uri(shareLink), shareTitle, shareDescription, new Uri(shareImage), this.HandleResult);
                }
                else
                {
                    CallFBLogin();
                    FB.ShareLink(new Uri(shareLink), shareTitle, shareDescription, new Uri(shareImage), this.HandleResult);
                }
			}
			else
			{
                FB.Init(this.OnInitComplete, this.OnHideUnity);
                CallFBLogin();
                FB.ShareLink(new Uri(shareLink), shareTitle, shareDescription, new Uri(shareImage), this.HandleResult);
      
			}
		
		
		}
    }
}
