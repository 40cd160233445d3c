/*
 * Drives the stardust shop through clicks and checks what each purchase leaves in PlayerPrefs and
 * on the button labels. Tienda writes the starting stardust, builds a scene with the counter, the
 * get-more object and whatever buttons the test asks for, then steps once. Boton and Pestana wire
 * each button's onClick as the scene does, so Host.Click goes down the same path a player's tap
 * would. PowerUpLevel reuses Tienda to build the level's power-up panel around the hero from Hero.
 * The contador field is set by every Tienda call and read back to check the shown stardust.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class ShopTests : GameTest
	{
		/// <summary>
		/// Two distinct sprites used only as markers: tabs and the power-up panel are checked by
		/// which of these two instances they show, so Assert.Same compares identity, not content.
		/// </summary>
		readonly Sprite ventana = new Sprite(), ventana2 = new Sprite();
		Text contador;

		/// <summary>
		/// Returns n new images, each disabled, so a test can see the shop switch them on;
		/// HeartShield takes three and ExtraBullet two.
		/// </summary>
		static Image[] Imgs(int n) { var a = new Image[n]; for (int i = 0; i < n; i++) (a[i] = Add<Image>("Img")).enabled = false; return a; }

		// A stardust shop button as the shop scene holds it: its Button calls ShopManager.OnClick.
		static ShopManager Boton(ShopManager.AccionEnum accion, int precio, string accionString = "")
		{
			GameObject go = Obj(accion.ToString(), "Boton", typeof(Image), typeof(Button));
			var shop = go.AddComponent<ShopManager>();
			shop.Accion = accion;
			shop.PrecioStardust = precio;
			shop.AccionString = accionString;
			shop.LabelStardust = Add<Text>("Label" + accion);
			shop.StardustSolo = Add<Image>("Solo" + accion);
			shop.SpriteWeapon = Add<Image>("Weapon" + accion);
			shop.HeartShield = Imgs(3);
			shop.ExtraBullet = Imgs(2);
			go.GetComponent<Button>().onClick.AddListener(shop.OnClick);
			return shop;
		}

		/// <summary>
		/// PrimerosStardusts and the starting TotalStardusts are written before the build, so the
		/// scene's components can read them on their first step; build runs after the counter
		/// exists, and its result leaves the lambda through the captured local.
		/// </summary>
		T Tienda<T>(int stardust, System.Func<T> build)
		{
			PlayerPrefs.SetInt("PrimerosStardusts", 1);
			PlayerPrefs.SetInt("TotalStardusts", stardust);
			T made = default(T);
			Host.Build(() =>
			{
				contador = Add<Text>("Stardust");
				contador.gameObject.AddComponent<ContadorStardust>();
				Add<GetMoreStardust>("GetMore");
				made = build();
			});
			// One step before returning, so a test's first assertions see the labels as the
			// buttons set them up, such as SELECTED on the saved suit.
			Host.Step();
			return made;
		}

		[Fact]
		public void HeartsCostTheirRisingPriceUpToFull()
		{
			ShopManager heart = Tienda(1000, () => Boton(ShopManager.AccionEnum.Heart, 100));
			Host.Click(heart.gameObject);
			Assert.Equal(900, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal(1, PlayerPrefs.GetInt("ShopHeart"));
			Assert.Equal("150", heart.LabelStardust.text);
			Assert.Equal("900", contador.text);
			// Prices rise by 50 per heart: 100, 150, then 200, so four clicks from 1000 spend 450
			// and leave 550. The fourth click, made at three hearts, charges nothing; the button
			// shows FULL and stops being interactable.
			Host.Click(heart.gameObject);
			Host.Click(heart.gameObject);
			Host.Click(heart.gameObject);
			Assert.Equal(550, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal(3, PlayerPrefs.GetInt("ShopHeart"));
			Assert.Equal("FULL", heart.LabelStardust.text);
			Assert.False(heart.GetComponent<Button>().interactable);
			Assert.All(heart.HeartShield, h => Assert.True(h.enabled));
		}

		[Fact]
		public void BulletsCapAtTwoAndTooLittleStardustOpensTheStore()
		{
			ShopManager[] b = Tienda(260, () => new[] { Boton(ShopManager.AccionEnum.Bullet, 100), Boton(ShopManager.AccionEnum.Heart, 100) });
			// Bullets cost a flat 100: two clicks take 260 down to 60, and the third, at the cap
			// of two, is refused without opening the store canvas.
			for (int i = 0; i < 3; i++) Host.Click(b[0].gameObject);
			Assert.Equal(2, PlayerPrefs.GetInt("ShopBullet"));
			Assert.Equal("FULL", b[0].LabelStardust.text);
			Assert.Equal(60, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Null(GameObject.Find("CanvasTiendaItem(Clone)"));
			// The heart's 100 is more than the 60 left, so nothing is bought, ShopHeart is never
			// written, the label keeps its price and the store canvas is created.
			Host.Click(b[1].gameObject);
			Assert.Equal(60, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.False(PlayerPrefs.HasKey("ShopHeart"));
			Assert.Equal("100", b[1].LabelStardust.text);
			Assert.NotNull(GameObject.Find("CanvasTiendaItem(Clone)"));
			// Bought again with enough stardust, the heart is the first one.
			PlayerPrefs.SetInt("TotalStardusts", 100);
			Host.Click(b[1].gameObject);
			Assert.Equal(1, PlayerPrefs.GetInt("ShopHeart"));
		}

		[Fact]
		public void WeaponIsChargedOnceEquippedAndReleasesTheOthers()
		{
			ShopManager[] w = Tienda(1000, () => new[] { Boton(ShopManager.AccionEnum.Triple, 150, "Triple"), Boton(ShopManager.AccionEnum.Machine, 100, "Machine") });
			// The two weapons must list each other; equipping Machine is what puts Triple's label
			// back to its price and makes it clickable again, as the asserts after the Machine
			// click show.
			w[0].ShopManagerOther = new[] { w[1] };
			w[1].ShopManagerOther = new[] { w[0] };
			Host.Click(w[0].gameObject);
			// The second click on the already equipped Triple is free: only 150 leaves the 1000,
			// giving 850.
			Host.Click(w[0].gameObject);
			Assert.Equal(850, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("Triple", PlayerPrefs.GetString("ShopWeapon"));
			Assert.Equal("EQUIPPED", w[0].LabelStardust.text);
			Host.Click(w[1].gameObject);
			// Machine costs 100, so 850 becomes 750.
			Assert.Equal(750, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("Machine", PlayerPrefs.GetString("ShopWeapon"));
			Assert.Equal("EQUIPPED", w[1].LabelStardust.text);
			Assert.Equal("150", w[0].LabelStardust.text);
			Assert.True(w[0].GetComponent<Button>().interactable);
			// The shop opened again restores the equipped weapon.
			Application.LoadLevel("Tienda");
			Host.Step();
			// Rebuilt with ShopWeapon still saved as Machine, the new buttons show Machine
			// equipped and Triple at its price without any click.
			w = Tienda(750, () => new[] { Boton(ShopManager.AccionEnum.Triple, 150, "Triple"), Boton(ShopManager.AccionEnum.Machine, 100, "Machine") });
			Assert.Equal("150", w[0].LabelStardust.text);
			Assert.Equal("EQUIPPED", w[1].LabelStardust.text);
		}

		[Fact]
		public void SuitIsBoughtOnceAndReequippedFree()
		{
			PlayerPrefs.SetString("TrajeDot", "Normal");
			// Starts on the free Normal suit with neither paid suit bought; the bool array has one
			// slot per paid suit, Mosca first, as the [true, false] check after buying Mosca
			// shows.
			PlayerPrefsX.SetBoolArray("TrajeComprado", new bool[2]);
			ShopManager[] t = Tienda(1000, () => new[] { Boton(ShopManager.AccionEnum.TrajeMosca, 300), Boton(ShopManager.AccionEnum.TrajeRobot, 400), Boton(ShopManager.AccionEnum.TrajeNormal, 0) });
			// Each suit button gets the other two buttons' labels: button 0 gets 1 and 2, button 1
			// gets 2 and 0, button 2 gets 0 and 1, so choosing one suit can rewrite the other two
			// labels.
			for (int i = 0; i < 3; i++) { t[i].LabelTraje1 = t[(i + 1) % 3].LabelStardust; t[i].LabelTraje2 = t[(i + 2) % 3].LabelStardust; }
			Assert.Equal("SELECTED", t[2].LabelStardust.text);
			Host.Click(t[0].gameObject);
			// Mosca at 300 takes 1000 down to 700, marks its slot bought and selects it; Normal
			// drops to EQUIP?, while the unbought Robot keeps its price of 400.
			Assert.Equal(700, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("Mosca", PlayerPrefs.GetString("TrajeDot"));
			Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("TrajeComprado"));
			Assert.Equal("SELECTED", t[0].LabelStardust.text);
			Assert.Equal("EQUIP?", t[2].LabelStardust.text);
			Assert.Equal("400", t[1].LabelStardust.text);
			Host.Click(t[2].gameObject);
			Assert.Equal("Normal", PlayerPrefs.GetString("TrajeDot"));
			Assert.Equal("EQUIP?", t[0].LabelStardust.text);
			// Mosca was bought already, so equipping it again is free and the total stays at 700.
			Host.Click(t[0].gameObject);
			Assert.Equal("Mosca", PlayerPrefs.GetString("TrajeDot"));
			Assert.Equal(700, PlayerPrefs.GetInt("TotalStardusts"));
		}

		// The pause menu checks the shop button again: one extra bullet bought stays one, and a second can be bought.
		[Fact]
		public void BulletButtonCheckedAgainKeepsItsCount()
		{
			PlayerPrefs.SetInt("ShopBullet", 1);
			ShopManager b = Tienda(1000, () => Boton(ShopManager.AccionEnum.Bullet, 100));
			// After this check, the label must still show the price of 100 rather than FULL, and
			// one click buys the second bullet: 1000 minus 100 leaves 900.
			b.ComprobarHeart(true);
			Assert.Equal("100", b.LabelStardust.text);
			Host.Click(b.gameObject);
			Assert.Equal((2, 900), (PlayerPrefs.GetInt("ShopBullet"), PlayerPrefs.GetInt("TotalStardusts")));
		}

		// On a save where no suit is selected yet no button holds the suit tag: a suit chosen then (the free one, or
		// one bought) takes the tag, and buying another frees it again.
		[Fact]
		public void SuitChosenWhenNoButtonHoldsTheSuitTag()
		{
			// Two passes: the first chooses the free Normal suit at index 2, the second buys Robot
			// at index 1. In both, buying Mosca afterwards moves the selection and leaves the
			// first choice at EQUIP? and clickable.
			foreach (int primero in new[] { 2, 1 })
			{
				// Each pass reloads the shop scene and rebuilds its buttons on a save where
				// TrajeDot is empty and no suit is bought.
				Application.LoadLevel("Tienda");
				Host.Step();
				PlayerPrefs.SetString("TrajeDot", "");
				PlayerPrefsX.SetBoolArray("TrajeComprado", new bool[2]);
				ShopManager[] t = Tienda(1000, () => new[] { Boton(ShopManager.AccionEnum.TrajeMosca, 300), Boton(ShopManager.AccionEnum.TrajeRobot, 400), Boton(ShopManager.AccionEnum.TrajeNormal, 0) });
				for (int i = 0; i < 3; i++) { t[i].LabelTraje1 = t[(i + 1) % 3].LabelStardust; t[i].LabelTraje2 = t[(i + 2) % 3].LabelStardust; }
				Host.Click(t[primero].gameObject);
				Assert.Equal(("SELECTED", "Traje"), (t[primero].LabelStardust.text, t[primero].tag));
				Host.Click(t[0].gameObject);
				Assert.Equal("Mosca", PlayerPrefs.GetString("TrajeDot"));
				Assert.Equal("EQUIP?", t[primero].LabelStardust.text);
				Assert.True(t[primero].GetComponent<Button>().interactable);
			}
		}

		// A shop tab: its window image, the highlight child and its own buy button, wired as the shop scene holds them.
		GameObject Pestana(string name, out GameObject comprar)
		{
			GameObject tab = Obj(name, "Item", typeof(Image), typeof(Button));
			// The highlight is the tab's first child, which the test reads with GetChild(0).
			GameObject pulsado = Obj("Sprite (boton_comprar_grande_vacio)", "Item", typeof(Image));
			pulsado.transform.parent = tab.transform;
			// The buy button carries an Image and a BoxCollider; switching tabs turns both on or
			// both off.
			comprar = Obj("Comprar" + name, "Boton", typeof(Image), typeof(BoxCollider));
			var click = tab.AddComponent<ClickTienda>();
			click.shop_ventana = ventana;
			click.shop_ventana_2 = ventana2;
			click.BotonSprite = comprar;
			// The listener reads ButtonManager.instance only when the tab is clicked, so it uses
			// the manager added in the same build.
			tab.GetComponent<Button>().onClick.AddListener(() => ButtonManager.instance.OnInitPressButton(tab));
			return tab;
		}

		[Fact]
		public void ShopTabHighlightsAndShowsItsOwnBuyButton()
		{
			GameObject a = null, b = null, comprarA = null, comprarB = null;
			Host.Build(() =>
			{
				Add<ButtonManager>("ButtonManager");
				a = Pestana("Hearts", out comprarA);
				b = Pestana("Weapons", out comprarB);
			});
			Host.Step();
			// Each tab is clicked in turn. The clicked tab shows ventana2 on itself and on its
			// highlight and enables only its own buy button's image and collider; the other buy
			// button has both off.
			foreach (var (tab, mine, other) in new[] { (a, comprarA, comprarB), (b, comprarB, comprarA) })
			{
				Host.Click(tab);
				Assert.True(mine.GetComponent<Image>().enabled && mine.collider.enabled);
				Assert.False(other.GetComponent<Image>().enabled || other.collider.enabled);
				Assert.Same(ventana2, tab.GetComponent<Image>().sprite);
				Assert.Same(ventana2, tab.transform.GetChild(0).GetComponent<Image>().sprite);
			}
			// Weapons was clicked last, so Hearts is back to ventana on both of its images.
			Assert.Same(ventana, a.GetComponent<Image>().sprite);
			Assert.Same(ventana, a.transform.GetChild(0).GetComponent<Image>().sprite);
		}

		// The hero as a level holds it, with the shooter and what it finds: weapon prefabs, weapon icon and ammo bar.
		internal static DisparoSelectivoIphone Hero()
		{
			var armas = new GameObject[6];
			var iconos = new tk2dSprite[6];
			// Six weapon slots: prefabs named Arma0 to Arma5 carrying ArmasEstado, and icons whose
			// spriteId equals their index.
			for (int i = 0; i < 6; i++) { armas[i] = Host.Prefab("Arma" + i, typeof(ArmasEstado)); (iconos[i] = Add<tk2dSprite>("Icono" + i)).spriteId = i; }
			Add<Image>("GuiArma");
			GameObject slider = Obj("SliderAmmo", null, typeof(Slider), typeof(SliderAmmo), typeof(RandomizeColorSlider));
			slider.GetComponent<SliderAmmo>().SpriteEmpty = Add<tk2dSprite>("Empty");
			slider.GetComponent<RandomizeColorSlider>().me = Add<Image>("Fill");
			var disparo = Obj("Dot", "Player", typeof(AudioSource)).AddComponent<DisparoSelectivoIphone>();
			disparo.Armas = armas;
			disparo.GUITexturasArmas = iconos;
			disparo.armaDotSprite = new Sprite[6];
			disparo.ArmaDot = Add<tk2dSprite>("ArmaDotMano").gameObject;
			disparo.SpriteComplArma = Add<tk2dSprite>("SpriteComplArma");
			disparo.DestelloDisparo = Add<ParticleSystem>("Destello");
			disparo.ClipDisparo = new AudioClip[1];
			return disparo;
		}

		DisparoSelectivoIphone hero;
		GameObject boton, panel, der, izq, salir;
		ShopWeaponPowerUp arma;

		// A level with the hero, the power-up button and its hidden shop panel: the weapon slot, both arrows and the exit.
		void PowerUpLevel(int stardust)
		{
			// Starts with no weapon bought.
			PlayerPrefs.SetString("ShopWeapon", "none");
			Tienda(stardust, () =>
			{
				hero = Hero();
				panel = Obj("PanelPowerUp", null);
				// Hijo parents each control under the panel, so deactivating the panel hides them
				// all until the power-up button opens it.
				GameObject Hijo(string name, params System.Type[] types) { var go = Obj(name, null, types); go.transform.parent = panel.transform; return go; }
				arma = Hijo("Arma", typeof(Image)).AddComponent<ShopWeaponPowerUp>();
				arma.LabelStardust = Add<Text>("Precio");
				arma.spriteWeapon = Add<Image>("SpriteArma");
				// Reuses the marker sprites: Triple shows ventana and Machine shows ventana2,
				// which the paging asserts compare by identity.
				arma.spriteTripleGun = ventana;
				arma.spriteMachineGun = ventana2;
				der = Hijo("Derecha", typeof(CambiarItemPowerUp));
				(izq = Hijo("Izquierda", typeof(CambiarItemPowerUp))).GetComponent<CambiarItemPowerUp>().Direccion = CambiarItemPowerUp.DireccionEnum.Izquierda;
				salir = Hijo("Salir", typeof(SalirPowerUp));
				panel.SetActive(false);
				boton = Obj("PowerUp", null, typeof(Image), typeof(PowerUpBoton));
				boton.GetComponent<PowerUpBoton>().Prefab = panel;
				// Tienda needs a value from its callback; this 0 is discarded.
				return 0;
			});
		}

		[Fact]
		public void PowerUpShopPagesThroughWeaponsAndBuysTheOneShown()
		{
			PowerUpLevel(1000);
			// After half a second the power-up button is fully opaque. Clicking it opens the panel
			// and sets timeScale to 0, and one more step lets the panel show its first weapon,
			// Triple at 150.
			Host.Run(0.5f);
			Assert.Equal(1f, boton.GetComponent<Image>().color.a);
			Host.Click(boton);
			Assert.Equal(0f, Time.timeScale);
			Host.Step();
			Assert.Equal(("150", ventana), (arma.LabelStardust.text, arma.spriteWeapon.sprite));
			Host.Click(der);
			Assert.Equal(("100", ventana2), (arma.LabelStardust.text, arma.spriteWeapon.sprite));
			// Buying Machine for 100 leaves 900, saves it and sets hero.NumeroDeArma to 2; the
			// price label is hidden while an owned weapon is shown.
			Host.Click(arma.gameObject);
			Assert.Equal(900, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("Machine", PlayerPrefs.GetString("ShopWeapon"));
			Assert.Equal(2, hero.NumeroDeArma);
			Assert.False(arma.LabelStardust.enabled);
			// Paging left to Triple shows its price again. Paging right and clicking the owned
			// Machine charges nothing.
			Host.Click(izq);
			Assert.True(arma.LabelStardust.enabled);
			Host.Click(der);
			Host.Click(arma.gameObject);
			Assert.False(arma.LabelStardust.enabled);
			Assert.Equal(900, PlayerPrefs.GetInt("TotalStardusts"));
			// Exit sets timeScale back to 1 and deactivates the panel.
			Host.Click(salir);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(panel.activeSelf);
		}

		[Fact]
		public void PowerUpShopWrapsAroundAndWithTooLittleStardustOpensTheStore()
		{
			PowerUpLevel(120);
			Host.Click(boton);
			Host.Step();
			// Left from Triple wraps around to Spike at 140. With only 120 stardust the buy is
			// refused: no charge, ShopWeapon stays none, the price stays shown and the store
			// canvas is created.
			Host.Click(izq);
			Assert.Equal("140", arma.LabelStardust.text);
			Assert.Equal(ShopWeaponPowerUp.AccionEnum.Spike, arma.Accion);
			Host.Click(arma.gameObject);
			Assert.Equal(120, PlayerPrefs.GetInt("TotalStardusts"));
			Assert.Equal("none", PlayerPrefs.GetString("ShopWeapon"));
			Assert.True(arma.LabelStardust.enabled);
			Assert.NotNull(GameObject.Find("CanvasTiendaItem(Clone)"));
			// Right from Spike wraps back to Triple.
			Host.Click(der);
			Assert.Equal(ShopWeaponPowerUp.AccionEnum.Triple, arma.Accion);
		}
	
		// The shop tutorial's steps, wired to its buttons as the scene holds them, open one shop button at a time;
		// the weapon sits lower only on the Robot suit (PosicionArma).
		[Fact]
		public void ShopTutorialOpensOneButtonAtATimeAndTheRobotHoldsItsWeaponLower()
		{
			// The Robot suit is saved before the build, so PosicionArma reads it on its first
			// step.
			PlayerPrefs.SetString("TrajeDot", "Robot");
			Tutorial2 tuto = null;
			Transform arma = null;
			Host.Build(() =>
			{
				tuto = Add<Tutorial2>("Tutorial");
				tuto.BotonCorazon = Add<Button>("Heart");
				tuto.BotonBullet = Add<BoxCollider>("Bullet"); tuto.BotonWeapon = Add<BoxCollider>("Weapon");
				tuto.BotonContinuar = Add<BoxCollider>("Continue"); tuto.BotonQuitar = Add<BoxCollider>("Quit");
				tuto.BotonGetMore = Add<BoxCollider>("GetMore");
				tuto.ArrowWeapon = Add<Image>("AW"); tuto.ArrowBullet = Add<Image>("AB");
				tuto.ArrowHeart = Add<Image>("AH"); tuto.ArrowContinue = Add<Image>("AC");
				tuto.ArrowContinue.enabled = false;
				Add<Button>("Paso1").onClick.AddListener(tuto.ActivarWeapon);
				Add<Button>("Paso2").onClick.AddListener(tuto.ActivarHeart);
				Add<Button>("Fin").onClick.AddListener(tuto.TerminarTutorial);
				arma = Add<PosicionArma>("ArmaDotMano").transform;
				// Starting position for the weapon; after one step only y moves, to the Robot's
				// lower value, while x stays at 0.3.
				arma.localPosition = new Vector3(0.3f, 0.2f, 0);
			});
			Host.Step();
			Assert.Equal(-0.06044045f, arma.localPosition.y);
			Assert.Equal(0.3f, arma.localPosition.x);
			// Paso1 opens only the weapon button and its arrow, keeping bullet, get-more and heart
			// closed. Paso2 moves that opening to the heart and closes the weapon. Fin closes the
			// heart and opens Continue with its arrow.
			Host.Click(GameObject.Find("Paso1"));
			Assert.True(tuto.BotonWeapon.enabled && tuto.ArrowWeapon.enabled);
			Assert.False(tuto.BotonBullet.enabled || tuto.BotonGetMore.enabled || tuto.BotonCorazon.interactable);
			Host.Click(GameObject.Find("Paso2"));
			Assert.True(tuto.BotonCorazon.interactable && tuto.ArrowHeart.enabled);
			Assert.False(tuto.BotonWeapon.enabled || tuto.ArrowWeapon.enabled);
			Host.Click(GameObject.Find("Fin"));
			Assert.True(tuto.BotonContinuar.enabled && tuto.ArrowContinue.enabled);
			Assert.False(tuto.BotonCorazon.interactable || tuto.ArrowHeart.enabled);
		}
	}
}
