/*
 * Declares the callback delegate types, the ad-settings interface and the ad enums for the
 * Audience Network bridge. Each public callback shape has an external twin that adds a leading int
 * uniqueId, and every error variant also carries a string message.
 */
using AOT;
using UnityEngine;

namespace AudienceNetwork
{
	// Delegates
	public delegate void FBInterstitialAdBridgeCallback ();
	public delegate void FBInterstitialAdBridgeErrorCallback (string error);
	public delegate void FBRewardedVideoAdBridgeCallback ();
	public delegate void FBRewardedVideoAdBridgeErrorCallback (string error);
	public delegate void FBNativeAdBridgeCallback ();
	public delegate void FBNativeAdBridgeErrorCallback (string error);
	public delegate void FBAdViewBridgeCallback ();
	public delegate void FBAdViewBridgeErrorCallback (string error);
	
	// External delegates
	delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);
	/// <summary>
	/// The error twins take the same uniqueId first and the message second, in the same order as
	/// the public error delegates.
	/// </summary>
	delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);
	delegate void FBRewardedVideoAdBridgeExternalCallback (int uniqueId);
	delegate void FBRewardedVideoAdBridgeErrorExternalCallback (int uniqueId, string error);
	delegate void FBNativeAdBridgeExternalCallback (int uniqueId);
	delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);
	delegate void FBAdViewBridgeExternalCallback (int uniqueId);
	delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);

	/// <summary>
	/// Internal, so only code in this assembly can implement or call these setting operations.
	/// </summary>
	internal interface IAdSettingsBridge
	{
		void addTestDevice (string deviceID);
		void setUrlPrefix (string urlPrefix);
		void setIsChildDirected (bool childDirected);
	}
	
	public enum AdSize
	{
		BANNER_HEIGHT_50,
		BANNER_HEIGHT_90,
		RECTANGLE_HEIGHT_250
	}

	public enum AdPosition
	{
		CUSTOM,
		TOP,
		BOTTOM
	}
	
	/// <summary>
	/// Internal too, unlike AdSize and AdPosition, which other assemblies can use.
	/// </summary>
	internal enum NativeAdType
	{
		NativeAd,
		NativeBannerAd
	}
}
