// Stand-in for the ad SDK's banner and interstitial (an ad service, not rebuilt here): each has a
// static instance from the start and keeps whether its ad is showing.

public class AdmobBanner {

    public static AdmobBanner instance = new AdmobBanner();
    public bool showing;

    public void show() { showing = true; }

    public void hide() { showing = false; }
}

public class AdmobInterstitial {

    public static AdmobInterstitial instance = new AdmobInterstitial();
    public bool showing;

    public void show() { showing = true; }
}
