/*
 * Checks the prize wheel and its effects in the lobby: dragging turns the wheel only while it is
 * pressed, the arrow leans away from pegs that reach it and swings back once they leave, the coin
 * particles fade before their object is removed, and the row of lights alternates between two
 * materials. Touch sets the touch position before sending a message, so each drag is read at that
 * position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WheelTests
{
	static float Z(string name)
	{
		return Lobby.Get(name).transform.localEulerAngles.z;
	}

	static void Touch(float x, float y, string message, object arg)
	{
		// The wheel reads the touch position from UICamera.currentTouch rather than from the
		// message argument.
		UICamera.currentTouch.pos = new Vector2(x, y);
		Lobby.Get("wheel").SendMessage(message, arg);
	}

	[Fact]
	public void DragTurnsThePressedWheel()
	{
		Lobby.Start();
		Lobby.Get("wheel").transform.localEulerAngles = new Vector3(0f, 0f, 10f);
		Touch(250f, 300f, "OnPress", true);
		Touch(250f, 300f, "OnDrag", new Vector2(0f, 0f));
		// The last argument is the number of decimal places compared.
		Assert.Equal(10f, Z("wheel"), 2);
		// A zero delta leaves the angle at 10, and a rightward drag at (350, 300) moves it to
		// -58.2.
		Touch(350f, 300f, "OnDrag", new Vector2(1f, 0f));
		Assert.Equal(-58.2f, Z("wheel"), 1);
		Touch(350f, 250f, "OnDrag", new Vector2(0f, -1f));
		Assert.Equal(274.3f, Z("wheel"), 1);
		// This leftward drag at (250, 200) leaves the angle where it was.
		Touch(250f, 200f, "OnDrag", new Vector2(-1f, 0f));
		Assert.Equal(274.3f, Z("wheel"), 1);
		Touch(250f, 300f, "OnPress", false);
		// After release, drags no longer turn the wheel.
		Touch(350f, 300f, "OnDrag", new Vector2(1f, 0f));
		Assert.Equal(274.3f, Z("wheel"), 1);
	}

	[Fact]
	public void ArrowFacesPegsOnItsLeftAndSnapsBack()
	{
		Lobby.Start();
		GameObject arrow = Lobby.Get("arrow");
		// peg_1 leaves the arrow at 0, while peg_3 turns it to -63; with the wheel rotated by 90,
		// peg_2 gives -43.2.
		arrow.SendMessage("OnTriggerStay2D", Lobby.Get("peg_1").GetComponent<Collider2D>());
		Assert.Equal(0f, Z("arrow"));
		arrow.SendMessage("OnTriggerStay2D", Lobby.Get("peg_3").GetComponent<Collider2D>());
		Assert.Equal(-63f, Z("arrow"), 0);
		Lobby.Get("wheel").transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		arrow.SendMessage("OnTriggerStay2D", Lobby.Get("peg_2").GetComponent<Collider2D>());
		Assert.Equal(-43.2f, Z("arrow"), 1);
		// Leaving a peg plays a click with pitch between 0.94 and 1.00, and one frame later the
		// arrow is at -21. It is back at 0 within 0.1.
		arrow.SendMessage("OnTriggerExit2D", Lobby.Get("peg_2").GetComponent<Collider2D>());
		Assert.Matches(@"sound wheel_click pitch (0\.9[4-9]|1\.00)", Lobby.log.ToString());
		Engine.Frame(LobbyScene.Step);
		Assert.Equal(-21f, Z("arrow"), 1);
		LobbyScene.Wait(0.1f);
		Assert.Equal(0f, Z("arrow"));
	}

	[Fact]
	public void ParticlesFadeThenTheObjectGoes()
	{
		Lobby.Start();
		ParticleSystem fx = Lobby.Get("coins_fx").GetComponent<ParticleSystem>();
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[10];
		// At 5.9 the particles are still opaque; by 6.4 the start color is clear and the three
		// remaining particles are part-faded.
		LobbyScene.Wait(5.9f);
		fx.GetParticles(particles);
		Assert.Equal(255, particles[0].color.a);
		LobbyScene.Wait(0.5f);
		Assert.Equal(Color.clear, fx.startColor);
		Assert.Equal(3, fx.GetParticles(particles));
		Assert.InRange(particles[0].color.a, (byte)1, (byte)254);
		LobbyScene.Wait(0.65f);
		fx.GetParticles(particles);
		// At 7.05 every particle is transparent but the object still exists, and by 7.25 it is
		// gone from ui.
		Assert.Equal(0, particles[2].color.a);
		Assert.True(fx.gameObject.activeInHierarchy);
		LobbyScene.Wait(0.2f);
		Assert.DoesNotContain("coins_fx", Lobby.Get("ui").transform.Cast<Transform>().Select(t => t.name));
	}

	[Fact]
	public void LightsLineUpAlternating()
	{
		Lobby.Start();
		LightsPath path = Lobby.Get("lights").GetComponent<LightsPath>();
		Transform[] lights = Lobby.Get("ui").transform.Cast<Transform>().Where(t => t.name == "prelight(Clone)").ToArray();
		Assert.Equal(6, lights.Length);
		for (int i = 0; i < lights.Length; i++)
		{
			// Lights are 40 apart starting at x -350 on y -230, so the sixth is at -150. Even
			// indexes use mat1 and odd ones use mat2.
			Assert.Equal(new Vector3(-350f + 40f * i, -230f), lights[i].localPosition);
			Assert.Same(i % 2 == 0 ? path.mat1 : path.mat2, lights[i].gameObject.GetComponentInChildren<UITexture>().material);
		}
		// The lamp is left without a material.
		Assert.Null(Lobby.Get("lamp").GetComponent<UITexture>().material);
	}
}
