/*
 * xUnit tests drive the example scene through Program.Frame and check what it does after given
 * frames. The constructor, run by xUnit for every test, sends Console output into a StringWriter,
 * where sound and skip lines are searched, and rebuilds the scene at time 0. Objects are reached
 * by name, so only active ones are found, while bullets are counted by the name PATRON over the
 * whole list, inactive ones included.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the example's one scene.
public class JobTests
{
	StringWriter output = new StringWriter();

	public JobTests()
	{
		Console.SetOut(output);
		Program.Build();
	}

	static void Frames(int count, string line)
	{
		for (int i = 0; i < count; i++)
			Program.Frame(line);
	}

	static PlayerControllerScr Player()
	{
		return GameObject.Find("Player").GetComponent<PlayerControllerScr>();
	}

	static int Bullets()
	{
		return GameObject.all.FindAll(g => g.name == "PATRON").Count;
	}

	[Fact]
	public void KeysMoveAlongTheFacingAndTurn()
	{
		Transform t = GameObject.Find("Player").transform;
		Frames(10, "D");
		Frames(2, "UpArrow");
		Frames(2, "LeftArrow");
		Assert.Equal(1, t.position.x, 3);
		Assert.Equal(1, t.position.z, 3);
		Frames(10, "A");
		Frames(5, "W");
		Frames(20, "UpArrow");
		Assert.Equal(2, t.position.y, 3);
		Frames(5, "S");
		Assert.Equal(1, (t.rotation * new Vector3(0, 0, 1)).z, 3);
	}

	[Fact]
	public void ButtonsActWhileHeldAndFireOncePerPress()
	{
		Transform t = GameObject.Find("Player").transform;
		Program.Frame("run_forwardOn");
		Frames(2, "");
		Program.Frame("run_forwardOff");
		Frames(2, "");
		// Expected 1.5 is three frames at 0.5, the step one UpArrow frame gives: the On frame and
		// two empty ones move, the Off frame doesn't.
		Assert.Equal(1.5, t.position.z, 3);
		Program.Frame("fireOn");
		Frames(2, "");
		Assert.Equal(1, Bullets());
		Program.Frame("rot_rightOn");
		Frames(9, "");
		Program.Frame("rot_rightOff rot_leftOn");
		Frames(4, "");
		Program.Frame("rot_leftOff");
		Frames(2, "");
		// Ten frames turning right and five left leave 45 degrees at 9 per frame, speed_rotate 90
		// × deltaTime 0.1; sin 45° ≈ 0.707.
		Assert.Equal(0.707, (t.rotation * new Vector3(0, 0, 1)).x, 3);
	}

	[Fact]
	public void AMagazineOfFiveFiresFiveThenReloads()
	{
		Frames(7, "Space");
		Assert.Equal(5, Bullets());
		Assert.Equal(5, Player().currentCountPatronInMagazine);
		Frames(6, "Space");
		Frames(2, "");
		Assert.Equal(5, Bullets());
		Program.Frame("Space");
		Assert.Equal(6, Bullets());
	}

	[Fact]
	public void FiringMakesABulletThatIsGoneTwoSecondsLater()
	{
		Program.Frame("Space");
		GameObject bullet = GameObject.Find("PATRON");
		Assert.True(bullet.GetComponent<SphereCollider>().isTrigger);
		Assert.False(bullet.rigidbody.useGravity);
		Assert.Contains("sound shot", output.ToString());
		Assert.Equal(4, Player().currentCountPatronInMagazine);
		// The firing frame and 18 more bring the clock to 1.9 with the bullet still listed; the
		// next frame ends at 2.0, where Frame's removal drops it.
		Frames(18, "");
		Assert.Equal(1, Bullets());
		Program.Frame("");
		Assert.Equal(0, Bullets());
	}

	[Fact]
	public void BulletsHurtTheEnemyUntilItIsGone()
	{
		Frames(2, "Space");
		GameObject first = GameObject.Find("PATRON");
		Program.Frame("PATRON+Enemy");
		// The hit bullet is deactivated, not removed, so Find skips it and the next pair names the
		// second bullet.
		Assert.False(first.activeSelf);
		Assert.Equal(1, GameObject.Find("Enemy").GetComponent<EnemyControllerScr>().health);
		Program.Frame("PATRON+Enemy");
		// The touch is handled before Update, so the enemy's Update sees health 0 and Destroy
		// marks it for removal at this frame's end.
		Assert.Null(GameObject.Find("Enemy"));
	}

	[Fact]
	public void HazardsAndPickupsChangeHealth()
	{
		Program.Frame("Spike+Player");
		Assert.Equal(95, Player().Health);
		Program.Frame("Small+Player");
		Assert.Equal(98, Player().Health);
		Assert.Null(GameObject.Find("Small"));
		Program.Frame("Big+Player");
		Assert.Equal("100", Player().text.text);
		Assert.Contains("sound heal", output.ToString());
		Assert.Null(GameObject.Find("Big"));
	}

	[Fact]
	public void HitPlayerCostsOneOrSixAndPlaysAaaaa()
	{
		Program.Frame("hit_player");
		Assert.Equal(99, Player().Health);
		Assert.True(GameObject.Find("Player").GetComponent<Animation>().IsPlaying("aaaaa"));
		Player().hit_player(true);
		Assert.Equal(93, Player().Health);
	}

	[Fact]
	public void LosingEndsTheGame()
	{
		Player().Health = 1;
		Program.Frame("Spike+Player");
		Assert.Contains("sound loose", output.ToString());
		Assert.Equal(NGameMenu.EType.Lost, NGameMenu.Instance.State);
		Program.Frame("UpArrow");
		Assert.Equal(0, GameObject.Find("Player").transform.position.z, 3);
	}

	[Fact]
	public void MoverSwaysOnXAndKeepsTurning()
	{
		Transform t = GameObject.Find("Mover").transform;
		Frames(4, "");
		Assert.Equal(0.2, t.position.x, 3);
		Frames(6, "");
		Assert.Equal(-0.2, t.position.x, 3);
		// The expected facings are 90 and 180 degrees about x after 10 and 20 frames, forward
		// (0,0,1) turning to (0,-1,0), then (0,0,-1).
		Assert.Equal(-1, (t.rotation * new Vector3(0, 0, 1)).y, 3);
		Frames(10, "");
		Assert.Equal(-1, (t.rotation * new Vector3(0, 0, 1)).z, 3);
		// Made outside Frame, so the next Frame sends it Start before its first Update.
		NonStopRotateOrMove yz = new GameObject("YZ").AddComponent<NonStopRotateOrMove>();
		yz.MoveIt = yz._moveY = yz._moveZ = true;
		yz.moveY = yz.moveZ = 1;
		yz.maxY = yz.maxZ = 0.25f;
		Frames(10, "");
		Assert.Equal(-0.2, yz.transform.position.y, 3);
		Assert.Equal(-0.2, yz.transform.position.z, 3);
	}

	[Fact]
	public void AWrongWordIsSkipped()
	{
		Program.Frame("nothing X+Y UpArrow");
		Assert.Contains("skipped: nothing", output.ToString());
		Assert.Contains("skipped: X+Y", output.ToString());
		Assert.Equal(0.5, GameObject.Find("Player").transform.position.z, 3);
	}
}
