/*
 * Checks small scene scripts on shapes that each have a renderer, their own material and a box
 * collider. After one frame a turn of the follower, and then 1.1 s of frames, the asserts check
 * several results. They cover the spin angle, the last swapped texture, a random paint, the tiling
 * scale, the follower's rotation, the pinned y, and which platform-only objects stay visible.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene helpers.</summary>
public class SceneHelperTests : GameTest
{
	static GameObject Shape (string name, params System.Type[] scripts)
	{
		var go = Make (name, typeof (MeshRenderer), typeof (BoxCollider));
		// A new material per shape lets texture and scale changes be checked on each one
		// separately.
		go.renderer.material = new Material ();
		foreach (var t in scripts) go.AddComponent (t);
		return go;
	}

	[Fact]
	public void HelpersTurnSwapTileFollowPinAndHide ()
	{
		Get<rotateConstantly> (Shape ("spin", typeof (rotateConstantly))).spinni = 90;
		var frames = new[] { new Texture2D (), new Texture2D (), new Texture2D () };
		Get<swapTextures> (Shape ("swap", typeof (swapTextures))).frames = frames;
		var paints = new Texture[] { new Texture (), new Texture () };
		Get<randomTexture> (Shape ("paint", typeof (randomTexture))).automaalit = paints;
		var floor = Shape ("floor");
		// A floor x scale of 12.7 is expected to become a texture scale of 12 on both axes.
		floor.transform.localScale = new Vector3 (12.7f, 1, 1);
		floor.AddComponent<tiling> ();
		var follower = Shape ("follow", typeof (follow));
		follower.transform.localRotation = Quaternion.Euler (0, 30, 0);
		var pinned = Shape ("pinned", typeof (fixY));
		Get<fixY> (pinned).y = 2;
		pinned.transform.position = new Vector3 (3, 7, 4);
		var iphone = Shape ("iphone", typeof (showOnlyIphone));
		var wp8 = Shape ("wp8", typeof (hideVisibleWP8));
		Engine.Frame ();
		// The follower is turned to 90° after the first frame, yet it is expected back at 30°, the
		// angle it had at start.
		follower.transform.localRotation = Quaternion.Euler (0, 90, 0);
		Run (1.1f);
		// 67 frames of 90°/s.
		Assert.Equal (100.5f, GameObject.Find ("spin").transform.eulerAngles.y, 1);
		Assert.Same (frames[2], GameObject.Find ("swap").renderer.material.mainTexture);
		Assert.Contains (GameObject.Find ("paint").renderer.material.mainTexture, paints);
		Assert.Equal (new Vector2 (12, 12), floor.renderer.material.mainTextureScale);
		Assert.Equal (30f, follower.transform.localEulerAngles.y, 1);
		// fixY replaces only the y of the position with its own value of 2.
		Assert.Equal (new Vector3 (3, 2, 4), pinned.transform.position);
		// The iphone-only shape has its renderer turned off and its collider removed, while the
		// WP8 shape keeps both.
		Assert.False (iphone.renderer.enabled);
		Assert.Null (iphone.collider);
		Assert.True (wp8.renderer.enabled);
		Assert.NotNull (wp8.collider);
	}
}
