/*
 * Plays the in-level tutorial through its trigger and taps, checking that opening it pauses the
 * game and locks the controls and that closing it undoes both. NivelConTutorial builds the trigger
 * and panel and steps twice. Abierto enters the trigger and asserts the open state, and Cerrado
 * asserts the closed state. Each test opens the tutorial, taps, then checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class TutorialTests : NivelTest
	{
		GameObject Raiz, Trigger, Gui;

		/// <summary>The level's Tutorial object holding an inactive trigger, whose panel (AnimarTutorial) holds the tap catcher (ContinuarTutorial).</summary>
		void NivelConTutorial(bool gui2, bool tutorial3)
		{
			Nivel(() =>
			{
				Raiz = Obj("Tutorial", null);
				Raiz.AddComponent<Tutorial>();
				Trigger = Hijo("TriggerTutorial", Raiz, typeof(BoxCollider));
				Trigger.SetActive(false);
				Gui = Obj("GuiTutorial", null);
				Gui.SetActive(false);
				Trigger.AddComponent<TriggerTutorial>().GuiTutorial = Gui;
				var anim = Gui.AddComponent<AnimarTutorial>();
				anim.GUI2 = gui2;
				var cont = Hijo("BotonContinuar", Gui).AddComponent<ContinuarTutorial>();
				cont.IsTutorial3 = tutorial3;
				cont.GuiTutorial = Gui.transform;
				anim.ScriptControlDot = cont.ScriptControlDot = Dot.GetComponent<ControlDotIphone>();
				anim.ScriptDisparo = cont.ScriptDisparo = Dot.GetComponent<DisparoSelectivoIphone>();
			});
			// The pause button is shown before stepping, so Abierto can see that opening the
			// tutorial hides it.
			BotonPausa.GetComponent<Image>().enabled = true;
			Host.Step(2);
		}

		void Abierto()
		{
			Assert.True(Trigger.activeSelf);
			// Dot entering the trigger opens the panel; after five steps the game is paused and
			// the Dot's touch control is off.
			Host.TriggerEnter(Trigger, Dot);
			Host.Step(5);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Gui.activeInHierarchy);
			Assert.False(BotonPausa.GetComponent<Image>().enabled);
			Assert.False(Dot.GetComponent<ControlDotIphone>().ActivarTactil);
		}

		void Cerrado()
		{
			Assert.Equal(1f, Time.timeScale);
			// The panel is destroyed, not just hidden; a destroyed Unity object compares equal to
			// null.
			Assert.True(Gui == null);
			Assert.True(BotonPausa.GetComponent<Image>().enabled);
			Assert.True(Dot.GetComponent<ControlDotIphone>().ActivarTactil && Dot.GetComponent<DisparoSelectivoIphone>().ActivarTactil);
		}

		[Fact]
		public void FirstPlayShowsTheTutorialAndTheLastPanelsRightTapClosesItForGood()
		{
			NivelConTutorial(false, true);
			Abierto();
			// The panel stays open through 90 steps until it is tapped. A right-side tap on the
			// last panel (IsTutorial3) closes it and saves Tutorial as 1.
			Host.Step(90);
			Assert.True(Gui.activeInHierarchy);
			Tap(1000, 300);
			Host.Step();
			Cerrado();
			Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));

			GameObject otro = null;
			// A tutorial built afterwards keeps its trigger inactive, because the tutorial is now
			// marked as seen.
			Host.Build(() => (otro = Hijo("TriggerTutorial", Obj("Tutorial", null, typeof(Tutorial)))).SetActive(false));
			Host.Step();
			Assert.False(otro.activeSelf);
		}

		[Fact]
		public void ALeftTapClosesAnEarlierPanelWithoutMarkingTheTutorialSeen()
		{
			NivelConTutorial(false, false);
			Abierto();
			// On an earlier panel a right-side tap leaves it open; a left-side tap closes it and
			// Tutorial stays 0.
			Tap(1000, 300);
			Host.Step();
			Assert.True(Gui.activeInHierarchy);
			Tap(200, 300);
			Host.Step();
			Cerrado();
			Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		}

		[Fact]
		public void TheSecondPanelTakesAnyTouchOnlyAfterASecond()
		{
			NivelConTutorial(true, false);
			Abierto();
			// With GUI2 set, a tap right after opening is ignored. After 60 steps the same tap
			// closes the panel, and 30 more steps let the game resume before the checks.
			Tap(1000, 300);
			Assert.True(Gui.activeInHierarchy);
			Host.Step(60);
			Tap(1000, 300);
			Assert.False(Gui.activeInHierarchy);
			Host.Step(30);
			Cerrado();
		}
	}
}
