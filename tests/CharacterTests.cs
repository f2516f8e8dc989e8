/*
 * Checks each character script on its own, on a few objects built with Program.Make and wired by
 * setting the script's fields directly. Collisions come from Hit, because the engine sends
 * OnTriggerEnter only to pairs that begin to overlap. Game state the scripts read, such as
 * start.state and start.step, is set by hand, and GameTest clears it before each test. Effects and
 * decals are templates, and Copies finds the clones the scripts make of them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The other characters' scripts, on the few objects that their fields name.</summary>
public class CharacterTests : GameTest
{
	static GameObject Box(string name, params Type[] components)
	{
		// Unit boxes touch only when their centres are less than 1 apart on every axis, because
		// the engine compares twice the distance with the summed sizes.
		GameObject go = Program.Make(name, null, components.Append(typeof(Collider)).ToArray());
		go.GetComponent<Collider>().size = Vector3.one;
		return go;
	}

	/// <summary>Takes the object away, then onto the target, so that their colliders begin to overlap.</summary>
	static void Hit(GameObject go, GameObject target)
	{
		// Parking the object far above ends any overlap, so the next frame on the target counts as
		// a new one. Without it, a pair still touching from an earlier Hit would get no second
		// OnTriggerEnter.
		go.transform.position = new Vector3(0, 1000, 0);
		Engine.Frame(Program.frame);
		go.transform.position = target.transform.position;
		Engine.Frame(Program.frame);
	}

	static (GameObject, GameObject) Effects()
	{
		GameObject e1 = Program.Make("break", null), e2 = Program.Make("splash", null);
		e1.active = e2.active = false;
		return (e1, e2);
	}

	static void AssertBurst(GameObject gone)
	{
		// The burst removes the object at frame end and leaves two active effect copies in all,
		// each where the object stood.
		Assert.DoesNotContain(gone, Engine.objects);
		GameObject[] effects = Copies("break").Concat(Copies("splash")).ToArray();
		Assert.Equal(2, effects.Length);
		Assert.All(effects, e => Assert.True(e.active));
		Assert.All(effects, e => Assert.Equal(gone.transform.position, e.transform.position));
	}

	[Theory]
	[InlineData(typeof(killnojumb), "jump", "roll1")]
	[InlineData(typeof(killnoroll), "roll1", "jump")]
	[InlineData(typeof(killnojumborroll), "jump", "run")]
	[InlineData(typeof(killnojumborroll), "roll1", "run")]
	public void Bip001_ends_the_run_unless_the_soldier_plays_a_move_that_its_killer_spares(Type killer, string spared, string other)
	{
		GameObject soldier = Program.Make("soldier", null, typeof(Animation)), kill = Box("killer", typeof(AudioSource)), bip = Box("Bip001");
		Component script = kill.AddComponent(killer);
		// The three killer types share field names but not a type, so the fields are set through
		// reflection.
		killer.GetField("soldier").SetValue(script, soldier.transform);
		killer.GetField("player").SetValue(script, Program.Make("player", null).transform);
		killer.GetField("cam").SetValue(script, Program.Make("cam", null, typeof(Animation)).transform);
		start.state = 1;
		soldier.transform.animation.Play(spared);
		Hit(bip, kill);
		Assert.Equal(1, start.state);
		soldier.transform.animation.Play(other);
		// The unspared move is still playing, yet a hit by Bip002 leaves the run going, so the
		// hitting object's name counts too.
		bip.name = "Bip002";
		Hit(bip, kill);
		Assert.Equal(1, start.state);
		bip.name = "Bip001";
		Hit(bip, kill);
		Assert.Equal(2, start.state);
		Assert.Equal(0, start.speed);
		Assert.True(soldier.transform.animation.IsPlaying("die"));
		// The step change does not come at the hit: step is still 0 after 0.45 s and is 2 after
		// 0.15 s more.
		Program.Wait(0.45f);
		Assert.Equal(0, start.step);
		Program.Wait(0.15f);
		Assert.Equal(2, start.step);
	}

	[Theory]
	[InlineData(typeof(barrel))]
	[InlineData(typeof(barrel1))]
	[InlineData(typeof(barrel2))]
	public void Barrels_roll_along_their_own_forward_axis_during_a_run_and_horse_Pelvis_bursts_them(Type kind)
	{
		GameObject b = Box("barrel");
		Component script = b.AddComponent(kind);
		// Euler(0, 90, 0) turns the forward axis (0, 0, 1) into world +x. One 0.1 s frame during a
		// run then moves the barrel 0.5 along x (5 units a second), and z stays 0; the frame
		// before, with state 0, moves nothing.
		b.transform.rotation = Quaternion.Euler(0, 90, 0);
		(GameObject e1, GameObject e2) = Effects();
		kind.GetField("e1").SetValue(script, e1.transform);
		kind.GetField("e2").SetValue(script, e2.transform);
		Engine.Frame(0.1f);
		Assert.Equal(0, b.transform.position.x);
		start.state = 1;
		Engine.Frame(0.1f);
		Assert.Equal(0.5f, b.transform.position.x, 4);
		Assert.Equal(0, b.transform.position.z, 4);
		Hit(Box("horse Pelvis"), b);
		AssertBurst(b);
	}

	[Fact]
	public void A_blast_hit_by_Bone001_hides_the_shark_and_gives_way_to_its_effects()
	{
		GameObject shark = Program.Make("shark", null), b = Box("blast");
		blast script = b.AddComponent<blast>();
		(GameObject e1, GameObject e2) = Effects();
		(script.shark, script.e1, script.e2) = (shark.transform, e1.transform, e2.transform);
		b.transform.position = new Vector3(3, 0, 7);
		Hit(Box("Bone001"), b);
		Assert.False(shark.active);
		AssertBurst(b);
	}

	[Fact]
	public void A_coin_that_Bip001_touches_plays_its_sound_and_hides_and_another_name_does_nothing()
	{
		GameObject coin = Box("coin", typeof(AudioSource), typeof(Renderer), typeof(coinpick)), other = Box("Bip002");
		Hit(other, coin);
		Assert.False(coin.GetComponent<AudioSource>().isPlaying);
		Assert.True(coin.renderer.enabled);
		other.name = "Bip001";
		Hit(other, coin);
		Assert.True(coin.GetComponent<AudioSource>().isPlaying);
		Assert.False(coin.renderer.enabled);
	}

	[Fact]
	public void An_object_past_z_0_gets_one_decal_as_its_child_and_one_at_z_0_none()
	{
		GameObject decal = Engine.Prefab(Program.Make("decal", null));
		// All five picture slots hold the same template, so the clone is named decal(Clone)
		// whichever slot is picked. Only the wall at z 10 may get one.
		foreach (float z in new[] { 0f, 10f })
		{
			GameObject wall = Program.Make("wall" + z, null);
			wall.transform.position = new Vector3(0, 0, z);
			pictur p = wall.AddComponent<pictur>();
			p.p1 = p.p2 = p.p3 = p.p4 = p.p5 = decal.transform;
		}
		Engine.Frame(Program.frame);
		GameObject placed = Assert.Single(Copies("decal"));
		Assert.Equal("wall10", placed.transform.parent.name);
		Assert.Equal(new Vector3(0, 2.3f, -0.35f), placed.transform.localPosition);
	}

	[Theory]
	[InlineData(typeof(move), 2.5f)]
	[InlineData(typeof(moveb), -2.5f)]
	public void Movers_go_5_units_a_second_forward_or_back(Type kind, float z)
	{
		GameObject mover = Program.Make("mover", null, kind);
		// One 0.5 s frame moves a mover 2.5, that is 5 units a second, with no run started.
		Engine.Frame(0.5f);
		Assert.Equal(z, mover.transform.position.z, 4);
	}

	[Fact]
	public void The_skybox_randomizer_gives_the_main_camera_one_of_its_skies_only_while_step_is_0()
	{
		GameObject cam = Program.Make("cam", null, typeof(Camera), typeof(SkyboxRandomizer));
		SkyboxRandomizer skies = cam.GetComponent<SkyboxRandomizer>();
		(skies.SkyboxMaterialOne, skies.SkyboxMaterialTwo) = (new Material(), new Material());
		// At step 20 no Skybox is added. At step 0 one appears with one of the two skies. Back at
		// 20, a cleared material stays null, so the pick happens only at step 0.
		start.step = 20;
		Engine.Frame(Program.frame);
		Assert.Null(cam.GetComponent<Skybox>());
		start.step = 0;
		Engine.Frame(Program.frame);
		Skybox sky = cam.GetComponent<Skybox>();
		Assert.Contains(sky.material, new[] { skies.SkyboxMaterialOne, skies.SkyboxMaterialTwo });
		sky.material = null;
		start.step = 20;
		Engine.Frame(Program.frame);
		Assert.Null(sky.material);
	}
}
