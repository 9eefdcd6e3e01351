/*
 * Checks small standalone scripts by attaching each one to a new bare GameObject and stepping the
 * engine, without starting the game.
 */
using UnityEngine;
using Xunit;

public class SmallScriptTests : TestBase
{
	[Fact]
	public void MoveGoesLeftAndWrapsPastMinus23()
	{
		GameObject go = new GameObject("cloud");
		go.AddComponent<move>();
		Engine.Run(1);
		// Starting at the origin, one second leaves x near -5.
		Assert.InRange(go.transform.position.x, -5.2f, -4.8f);
		// The loop is capped at 300 steps and stops once x goes below -23.
		for (int i = 0; i < 300 && go.transform.position.x >= -23; i++) Engine.Step();
		Assert.InRange(go.transform.position.x, -23.2f, -23);
		Engine.Step();
		// The step after passing -23 puts x back at 2.
		Assert.Equal(2, go.transform.position.x);
	}

	[Fact]
	public void DestroyScriptRemovesTheObjectAfterWait()
	{
		GameObject go = new GameObject("effect");
		go.AddComponent<DestroyScript>().wait = 1;
		Engine.Run(0.9f);
		Assert.True(go);
		Engine.Run(0.2f);
		Assert.False(go);
	}

	[Fact]
	public void DelayPlaysTheAnimationAfterItsWaitAndShippSpeedsUpCinship()
	{
		GameObject go = new GameObject("ship");
		Animation anim = go.AddComponent<Animation>();
		go.AddComponent<delay>();
		go.AddComponent<shipp>();
		// One step is enough for shipp to set the cinship speed to 1.5.
		Engine.Step();
		Assert.Equal(1.5f, anim["cinship"].speed);
		Engine.Run(1);
		Assert.True(anim.isPlaying);
	}

	[Fact]
	public void DroidManagerShowsDroidsForCodes1000To1999AndHidesTheRest()
	{
		GameObject go = new GameObject("playerAppearance");
		go.AddComponent<NetworkView>();
		DroidManager dm = go.AddComponent<DroidManager>();
		// Of the codes 1003, 2000 and 999, only 1003 lies in 1000 to 1999. It becomes droid 0,
		// detached and using the d3 materials, and the other two droids stay hidden under the
		// object.
		go.GetComponent<NetworkView>().RPC("UA", RPCMode.All, new int[] { 1003, 2000, 999, 0, 0, 0 });
		Assert.Null(dm.droid[0].transform.parent);
		Assert.True(dm.droid[0].activeSelf);
		Assert.Equal("droid/d3h", dm.droidHead[0].GetComponent<Renderer>().material.name);
		Assert.Equal("droid/d3b", dm.droidBody[0].GetComponent<Renderer>().material.name);
		for (int i = 1; i < 3; i++) {
			Assert.False(dm.droid[i].activeSelf);
			Assert.Equal(go.transform, dm.droid[i].transform.parent);
		}
		Assert.Empty(Engine.Errors);
	}
}
