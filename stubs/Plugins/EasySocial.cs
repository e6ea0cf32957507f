// Stand-in for the EasySocial plugin: the phone's share sheet for Facebook, Twitter, Sina Weibo
// and Tencent Weibo. Every network can be posted to; each post is recorded in EasySocial.Posts
// and completes at once, raising that network's event with SocialResult.Success.
using System;
using System.Collections.Generic;
using System.IO;

public enum SocialResult
{
	Success
}

public static class EasySocial
{
	public enum Network
	{
		Facebook,
		Twitter,
		SinaWeibo,
		TencentWeibo
	}

	public class Post
	{
		public Network Network { get; private set; }
		public string Text { get; private set; }
		public string ImagePath { get; private set; }
		public string Url { get; private set; }

		public Post(Network network, string text, string imagePath, string url)
		{
			Network = network;
			Text = text;
			ImagePath = imagePath;
			Url = url;
		}
	}

	// Every post made, oldest first.
	public static readonly List<Post> Posts = new List<Post>();

	public static event Action<SocialResult> facebookPostEvent;
	public static event Action<SocialResult> twitterPostEvent;
	public static event Action<SocialResult> sinaWeiboPostEvent;
	public static event Action<SocialResult> tencentWeiboPostEvent;

	public static bool CanPostToFacebook() { return true; }
	public static bool CanPostToTwitter() { return true; }
	public static bool CanPostToSinaWeibo() { return true; }
	public static bool CanPostToTencentWeibo() { return true; }

	public static void PostToFacebook(string text, string imagePath, string url) { Record(Network.Facebook, text, imagePath, url, facebookPostEvent); }
	public static void PostToTwitter(string text, string imagePath, string url) { Record(Network.Twitter, text, imagePath, url, twitterPostEvent); }
	public static void PostToSinaWeibo(string text, string imagePath, string url) { Record(Network.SinaWeibo, text, imagePath, url, sinaWeiboPostEvent); }
	public static void PostToTencentWeibo(string text, string imagePath, string url) { Record(Network.TencentWeibo, text, imagePath, url, tencentWeiboPostEvent); }

	// Keeps the post and tells the network's listeners it went through.
	static void Record(Network network, string text, string imagePath, string url, Action<SocialResult> done)
	{
		Posts.Add(new Post(network, text, imagePath, url));
		if (done != null) done(SocialResult.Success);
	}

	// Where Application.CaptureScreenshot(fileName) puts its file: the app's persistent data folder.
	public static string CompletePathForScreenshot(string fileName)
	{
		return Path.Combine(UnityEngine.Application.persistentDataPath, fileName);
	}
}
