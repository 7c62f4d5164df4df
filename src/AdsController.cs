/*
 * Creates, loads, shows and hides the AdMob banner views and the interstitial ad that other
 * screens call through the static _AdsController instance. A Request method must run before its
 * matching Show or Hide call, or the view fields are still null. RequesMenuBanners creates the
 * bottom banner and both the menu and computer sets use it, so hiding either set also hides it for
 * the other.
 */
using UnityEngine.UI;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using System;



public class AdsController : MonoBehaviour
{
    
    /// <summary>
    /// The top and bottom banners share one ad unit id, but each is loaded with its own request.
    /// </summary>
    public void RequesMenuBanners(){
        string myadId = "<ADMOB_MENU_BANNER_UNIT_ID>";
        TopbannerView = new BannerView(myadId, AdSize.SmartBanner, AdPosition.Top);
        BottombannerView = new BannerView(myadId, AdSize.Banner, AdPosition.BottomLeft);
        // The bottom and top banners are built with different targeting, so a second request is
        // built after the first load.
        AdRequest request = new AdRequest.Builder()
            .AddKeyword("Trump")
            .SetGender(Gender.Female)
            .Build();
        BottombannerView.LoadAd(request);
        
        request = new AdRequest.Builder()
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1965, 1, 1))
            .Build();
        TopbannerView.LoadAd(request);
       
    }
    public void RequestInterstitial(){
        string myadId ="<ADMOB_INTERSTITIAL_UNIT_ID>";
        InterAd = new InterstitialAd(myadId);
        AdRequest request = new AdRequest.Builder()
            .Build();

        InterAd.LoadAd(request);
    }
    /// <summary>
    /// Only the medium rectangle is created here, so ShowComputerBanners and HideComputerBanners
    /// also need RequesMenuBanners to have run first, because they use BottombannerView.
    /// </summary>
    public void RequestComputerBanners(){
        string myadId = "<ADMOB_COMPUTER_BANNER_UNIT_ID>";
        RightbannerView = new BannerView(myadId, AdSize.MediumRectangle, AdPosition.BottomRight);
        
        AdRequest request = new AdRequest.Builder()
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .Build();
        RightbannerView.LoadAd(request);
        
    }
    public void ShoWInterstitial(){
        // If the interstitial has not loaded yet, this call shows nothing and makes and loads a new
        // one (a shown interstitial loads no other), so the next call may show it.
        if(InterAd.IsLoaded()){
            InterAd.Show();
        }else{
            RequestInterstitial();
        }
    }
    public void ShowMenuBanners(){
        TopbannerView.Show();
        BottombannerView.Show();
    }
    public void HideMenuBanners(){
        TopbannerView.Hide();
        BottombannerView.Hide();
    }
    public void ShowComputerBanners(){
        RightbannerView.Show();
        BottombannerView.Show();
    }
    public void HideComputerBanners(){
        RightbannerView.Hide();
        BottombannerView.Hide();
    }
    /// <summary>
    /// Hides just the right banner and leaves the shared bottom banner as it is.
    /// </summary>
    public void Cellphone(){
        RightbannerView.Hide();
    }
    private AdSize Custom = new AdSize(100,100);
    /// <summary>
    /// Shared instance that CNN, Gym and conference call through, for example to hide and show the
    /// computer banners.
    /// </summary>
    public static AdsController _AdsController = new AdsController();
    private BannerView TopbannerView;

    private BannerView LeftbannerView;
    private BannerView RightbannerView;

    private BannerView BottombannerView;
    private InterstitialAd InterAd;

}
