/*
 * Covers the in-app purchase flow of the store scene. Abrir registers Tienda as the "Tienda" scene
 * builder, loads that level and runs two frames. Each test then clicks the pack or double-coin
 * button and checks PlayerPrefs, the earned panel, its label and button state. BillingStandIn.Paid
 * decides whether a click succeeds, and failures appear in Host.Log as purchaseFailedEvent lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class PurchaseTests : GameTest
	{
		/// <summary>
		/// Filled by Tienda on every load, so after a second Abrir these refer to the newest
		/// scene's objects.
		/// </summary>
		GameObject panel, pack, doble;
		Text earned;

		/// <summary>
		/// The button is named after its enum value and tagged "Item". Its price label is "Precio"
		/// plus that value, and all buttons share one panel and label.
		/// </summary>
		GameObject Boton(ClickPayTienda.InAppEnum tipo)
		{
			GameObject boton = Obj(tipo.ToString(), "Item", typeof(Image), typeof(Button));
			var pay = boton.AddComponent<ClickPayTienda>();
			pay.TipoInApp = tipo;
			pay.SpritePulsado = boton.GetComponent<Image>();
			pay.labelPrecio = Add<Text>("Precio" + tipo);
			pay.panelShop = panel;
			pay.labelShop = earned;
			return boton;
		}

		// The store scene: the StoreKit manager, a stardust pack and the double coin, with their price labels and the earned panel.
		void Tienda()
		{
			Obj("StoreKit", "StoreKit", typeof(StoreKitDot));
			panel = Obj("PanelEarned", null);
			panel.SetActive(false);
			earned = Add<Text>("LabelEarned");
			pack = Boton(ClickPayTienda.InAppEnum.SmallPack);
			doble = Boton(ClickPayTienda.InAppEnum.DoubleCoin);
		}

		void Abrir()
		{
			Host.SceneBuilders["Tienda"] = Tienda;
			Application.LoadLevel("Tienda");
			Host.Step(2);
		}

		[Fact]
		public void UnpaidPackAndDoubleCoinCreditNothing()
		{
			// Neither unpaid click changes the balance of 300. DobleValor stays 0, the panel stays
			// hidden, two failures are logged, and the double-coin button stays usable.
			PlayerPrefs.SetInt("TotalStardusts", 300);
			Abrir();
			Assert.Equal("$0.99", pack.GetComponent<ClickPayTienda>().labelPrecio.text);
			Host.Click(pack);
			Host.Click(doble);
			Host.Step();
			Assert.Equal(300, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal(0, PlayerPrefs.GetInt("DobleValor"));
			Assert.False(panel.activeSelf);
			Assert.Equal(2, Host.Log.FindAll(l => l.StartsWith("purchaseFailedEvent")).Count);
			Assert.True(doble.GetComponent<Button>().interactable);
		}

		[Fact]
		public void PaidPackCreditedOnceAfterStoreLoadsTwice()
		{
			BillingStandIn.Paid = true;
			PlayerPrefs.SetInt("TotalStardusts", 300);
			// Loading twice must still leave a single StoreKitDot, and the pack credits 500 once:
			// 300 + 500 = 800.
			Abrir();
			Abrir();
			Host.Click(pack);
			Host.Step();
			Assert.Single(Object.FindObjectsOfType(typeof(StoreKitDot)));
			Assert.Equal(800, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.True(panel.activeSelf);
			Assert.Equal("CONGRATS!!! YOU HAVE EARNED 500 STARDUSTS!!!", earned.text);
		}

		[Fact]
		public void PaidDoubleCoinSetsDobleValorAndItsButtonStaysDisabled()
		{
			BillingStandIn.Paid = true;
			PlayerPrefs.SetInt("TotalStardusts", 300);
			Abrir();
			// The double coin sets DobleValor to 1 without touching the balance. After a reload
			// its button stays disabled while the pack's stays enabled.
			Host.Click(doble);
			Assert.Equal(1, PlayerPrefs.GetInt("DobleValor"));
			Assert.Equal(300, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.StartsWith("CONGRATS!!! EVERY STARDUSTS", earned.text);
			Abrir();
			Assert.False(doble.GetComponent<Button>().interactable);
			Assert.True(pack.GetComponent<Button>().interactable);
		}

		[Fact]
		public void SoccerStoreButtonReachesTheBillingThroughItsManager()
		{
			GameObject boton = null;
			Host.Build(() =>
			{
				Add<StoreKitSoccerManager>("StoreKitSoccer");
				boton = Obj("SmallPack", null, typeof(clicker), typeof(StoreKitButton));
				boton.GetComponent<StoreKitButton>().TipoInApp = StoreKitButton.InAppEnum.SmallPack;
			});
			Host.Step();
			// The click stores "SmallPack" under "Purchase" and logs an unsuccessful purchase
			// result.
			Host.Click(boton);
			Assert.Equal("SmallPack", PlayerPrefs.GetString("Purchase"));
			Assert.Contains("purchasing product com.peltara.soccerheroes.smallpack result: False", Host.Log);
		}
	}
}
