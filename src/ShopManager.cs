/*
 * A Unity UI shop button that spends stardust saved in PlayerPrefs on stackable extras (up to
 * three shield hearts and two extra bullets), on one equipped weapon at a time, or on a costume.
 * Start and ComprobarHeart rebuild the button's look from saved PlayerPrefs keys. OnClick branches
 * on Accion, calls RestarStardust to charge PrecioStardust, and on success updates labels, sprites
 * and saved keys. Buttons coordinate through shared PlayerPrefs keys, GameObject tags ("Traje",
 * "Equipado", "Boton", "Untagged") and the ShopManagerOther array. RestarStardust sets
 * HayStardust, which OnClick reads right after the call, so the charge must come before that
 * check.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ShopManager : MonoBehaviour {
  public enum AccionEnum{
  	None,
  	Heart,
  	Bullet,
  	Triple,
  	Machine,
  	FlameThrower,
  	Ball,
  	Spike,
  	Critical,
  	TrajeRobot,
  	TrajeMosca,
  	TrajeNormal
  }
  /// <summary>
  /// Compared with the saved "ShopWeapon" value in Start, so it must equal the string OnClick
  /// stores for this weapon ("Triple", "Machine", "FlameThrower", "Ball" or "Spike") for the button
  /// to load as equipped.
  /// </summary>
  public string AccionString=string.Empty;
  /// <summary>
  /// The price charged by RestarStardust. For Heart it grows by 50 per heart owned, e.g. a base of
  /// 100 with two saved hearts shows 200 after Start.
  /// </summary>
  public int PrecioStardust;
  /// <summary>
  /// When false, Start swaps SpriteBoton for this object's own Image. When true, purchases also act
  /// on the live scene: hearts go through DibujadorCorazones and bullets through the player's
  /// DisparoSelectivoIphone.
  /// </summary>
  public bool IsPowerUp=false;
  public Image StardustSolo;
  /// <summary>
  /// Result of the last RestarStardust call; true means the price was deducted and saved.
  /// </summary>
  public bool HayStardust=false;
  public Text LabelStardust;
  public Image SpriteBoton;
  /// <summary>
  /// Buttons put back into the buyable state by ReactivarBoton after this weapon is bought.
  /// </summary>
  public ShopManager[] ShopManagerOther;
  public Text LabelHeartGalaxia;
  public Text LabelBulletGalaxia;
  /// <summary>
  /// Costume ownership flags loaded in OnClick. Index 0 is read for Mosca and index 1 for Robot, so
  /// the saved array needs at least two entries.
  /// </summary>
  protected bool[] TrajeComprado;
  public Image SpriteWeapon;
  /// <summary>
  /// Extra bullet count mirrored to the "BalasAux" key; it is the fallback when "ShopBullet" reads
  /// 0 and the source for later bullet refreshes.
  /// </summary>
  protected int BalasAux;
  /// <summary>
  /// Number of shield hearts owned, kept between 0 and 3 by OnClick's rollback.
  /// </summary>
  public int Clicks=0;
  /// <summary>
  /// Number of extra bullets owned; the purchase limit is 2.
  /// </summary>
  protected int ClicksBullets=0;
  public Image[] HeartShield;
  public Image[] ExtraBullet;
  public AccionEnum Accion=AccionEnum.None;
  public bool SingleHeart=false;
  public bool Locked=false;
  public Text LabelTraje1;
  public Text LabelTraje2;
  public AudioClip ClipCompra;
  /// <summary>
  /// Makes the first ComprobarHeart call (the one from Start) skip the bullet refresh, because
  /// Start restores bullets itself.
  /// </summary>
  protected bool isStart=true;
  private int indiceBorrar;
  public Sprite boton_comprar_bloqueado_sprite;
  public Sprite articulo_Traje01_0_sprite;
  public Sprite articulo_Traje02_0_sprite;
  public Sprite boton_comprar_grande_vacio_sprite;
  public Sprite boton_comprar_peque_sprite;
  public Sprite articulo_tripleGun_weapon;
  public Sprite articulo_Flamethrower_weapon;
  public Sprite articulo_BallGun_weapon;
  public Sprite articulo_MachineGun_weapon;
  public Sprite articulo_SpikeGun_weapon;
  void Start () {
    if (!IsPowerUp)
      SpriteBoton=GetComponent<Image>();
    LabelStardust.text=PrecioStardust.ToString();
    // Runs the heart restore with price growth; a later call with true redraws the hearts without
    // adding 50 per heart a second time.
    ComprobarHeart(false);
    if(Accion==AccionEnum.Bullet){
      // Lights one ExtraBullet icon per saved bullet and counts them into ClicksBullets, so a
      // saved value above ExtraBullet.Length would index past the array.
      if(PlayerPrefs.HasKey("ShopBullet")){
        int rellenar=PlayerPrefs.GetInt("ShopBullet");
        //por si se ha reseteado el valor desde fuera del juego
        if(rellenar==0){
          rellenar=PlayerPrefs.GetInt("BalasAux");
        }
        for(int i=0;i<rellenar;i++){
          ExtraBullet[i].enabled=true;
          ClicksBullets++;
        }
        // Resaves the restored count so the "BalasAux" fallback stays in step with "ShopBullet".
        BalasAux=ClicksBullets;
        PlayerPrefs.SetInt("BalasAux",BalasAux);
        // Two bullets is the limit: the button turns non-interactable, shows "FULL" and loses its
        // tag.
        if(ClicksBullets==2){
          SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
          if(StardustSolo!=null){
            StardustSolo.enabled=false;
          }
          LabelStardust.text="FULL";
          SpriteBoton.enabled = true;
          this.gameObject.tag="Untagged";
        }
      }
    }
    // The button whose AccionString matches the saved weapon loads in the equipped state.
    if(PlayerPrefs.HasKey("ShopWeapon")){
      string BotonAux=PlayerPrefs.GetString("ShopWeapon");
      if(BotonAux==AccionString){
        Locked=true;
        DesactivarBoton();
      }
    }
   // "TrajeDot" holds the selected costume name. The selected button takes the "Traje" tag after
   // the one object found with that tag is untagged, so normally a single button carries it.
   if(Accion==AccionEnum.TrajeMosca){
      string TrajeAux=PlayerPrefs.GetString("TrajeDot");
      if(TrajeAux=="Mosca"){
        LabelStardust.text="SELECTED";
        Locked=false;
        SpriteBoton.enabled=true;
        SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
        GameObject PosibleTrajeAuxiliar=GameObject.FindGameObjectWithTag("Traje");
        if(PosibleTrajeAuxiliar){
          PosibleTrajeAuxiliar.tag="Untagged";
        }
        this.gameObject.tag="Traje";
        StardustSolo.enabled=false;
        SpriteWeapon.sprite=articulo_Traje01_0_sprite;
      }else if(PlayerPrefs.HasKey("TrajeComprado")){
        bool[] TrajeComprado=PlayerPrefsX.GetBoolArray("TrajeComprado");
        if(TrajeComprado[0]==true){
          SpriteBoton.enabled=true;
          LabelStardust.text="EQUIP?";
          this.gameObject.tag="Untagged";
          Locked=false;
          SpriteBoton.gameObject.GetComponent<Button>().interactable = true;
          StardustSolo.enabled=false;
          SpriteWeapon.sprite=articulo_Traje01_0_sprite;
        }
      }
    }
    if(Accion==AccionEnum.TrajeRobot){
      string TrajeAux=PlayerPrefs.GetString("TrajeDot");
      if(TrajeAux=="Robot"){
        SpriteBoton.enabled=true;
        LabelStardust.text="SELECTED";
        Locked=false;
        SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
        StardustSolo.enabled=false;
        GameObject PosibleTrajeAuxiliar=GameObject.FindGameObjectWithTag("Traje");
        if(PosibleTrajeAuxiliar){
          PosibleTrajeAuxiliar.tag="Untagged";
        }
        this.gameObject.tag="Traje";
        SpriteWeapon.sprite=articulo_Traje02_0_sprite;
      }else if(PlayerPrefs.HasKey("TrajeComprado")){
        bool[] TrajeComprado=PlayerPrefsX.GetBoolArray("TrajeComprado");
        if(TrajeComprado[1]==true){
          SpriteBoton.enabled=true;
          LabelStardust.text="EQUIP?";
          SpriteBoton.gameObject.GetComponent<Button>().interactable = true;
          Locked=false;
          this.gameObject.tag="Untagged";
          StardustSolo.enabled=false;
          SpriteWeapon.sprite=articulo_Traje02_0_sprite;
        }
      }
    }
    // The default costume costs nothing and becomes equippable only once either other costume has
    // been bought.
    if(Accion==AccionEnum.TrajeNormal){
      string TrajeAux=PlayerPrefs.GetString("TrajeDot");
      if(TrajeAux=="Normal"){
        SpriteBoton.enabled=true;
        LabelStardust.text="SELECTED";
        Locked=false;
        SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
        StardustSolo.enabled=false;
        GameObject PosibleTrajeAuxiliar=GameObject.FindGameObjectWithTag("Traje");
        if(PosibleTrajeAuxiliar){
          PosibleTrajeAuxiliar.tag="Untagged";
        }
        this.gameObject.tag="Traje";
      }else if(PlayerPrefs.HasKey("TrajeComprado")){
        bool[] TrajeComprado=PlayerPrefsX.GetBoolArray("TrajeComprado");
        if(TrajeComprado[0]==true || TrajeComprado[1]==true){
          SpriteBoton.enabled=true;
          LabelStardust.text="EQUIP?";
          SpriteBoton.gameObject.GetComponent<Button>().interactable = true;
          Locked=false;
          this.gameObject.tag="Untagged";
          StardustSolo.enabled=false;
        }
      }
    }
  }

 /// <summary>
 /// Turns all three heart icons off, then relights one per saved "ShopHeart" and counts them into
 /// Clicks. The price rises by 50 per heart unless IsPause is true. For example, a saved 2 with a
 /// base price of 100 gives Clicks 2 and a price of 200. HeartShield must hold at least three
 /// entries.
 /// </summary>
 public void ComprobarHeart(bool IsPause){
   if(Accion==AccionEnum.Heart){
     indiceBorrar++;
     // Clicks is rebuilt from the saved count rather than added to, so repeated calls don't double
     // it.
     Clicks=0;
     for(int i=0;i<3;i++){
       Debug.Log("Corazones a falso");
       HeartShield[i].enabled=false;
     }
     if(PlayerPrefs.HasKey("ShopHeart")){
       int rellenar=PlayerPrefs.GetInt("ShopHeart");
       Debug.Log("Cantidad de corazones extras "+rellenar);
       if(rellenar>=0){
         for(int i=0;i<rellenar;i++){
           HeartShield[i].enabled=true;
           if(!IsPause){
             PrecioStardust+=50;
           }
           Clicks++;
           LabelStardust.text=PrecioStardust.ToString();
           if(IsPowerUp){
             SpriteBoton.sprite=boton_comprar_peque_sprite;
             SpriteBoton.gameObject.GetComponent<Button>().interactable = true;
           }else{
             SpriteBoton.gameObject.GetComponent<Button>().interactable = true;
           }
         }
         // The "FULL" state is applied only when exactly three hearts are saved.
         if(Clicks>=3 && rellenar==3){
           SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
           if(StardustSolo!=null){
             StardustSolo.enabled=false;
           }
           LabelStardust.text="FULL";
           SpriteBoton.enabled = true;
           this.gameObject.tag="Untagged";
         }
       }
     }
   }
   // On later calls, relights the bullet icons from BalasAux instead of from the saved key.
   if(!isStart && Accion==AccionEnum.Bullet){
     if(PlayerPrefs.HasKey("ShopBullet")){
       ClicksBullets=0;
       for(int i=0;i<BalasAux;i++){
         ExtraBullet[i].enabled=true;
         ClicksBullets++;
       }
       if(ClicksBullets==2){
         SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
         if(StardustSolo!=null){
           StardustSolo.enabled=false;
         }
         LabelStardust.text="FULL";
         SpriteBoton.enabled = true;
         this.gameObject.tag="Untagged";
       }
     }
   }
   isStart=false;
 }
  /// <summary>
  /// Puts the button back into the buyable state: price shown, interactable, tag "Boton". Weapon
  /// buttons call this on each entry of ShopManagerOther after one of them is bought.
  /// </summary>
  public void ReactivarBoton(){
    Locked=false;
    LabelStardust.text=PrecioStardust.ToString();
    SpriteBoton.gameObject.GetComponent<Button>().interactable = true;
    this.gameObject.tag="Boton";
    if(StardustSolo!=null){
      StardustSolo.enabled=true;
    }
  }
  /// <summary>
  /// Equipped state for a weapon: label "EQUIPPED", not interactable, Locked set, tag "Equipado".
  /// </summary>
  void DesactivarBoton(){
    if(StardustSolo!=null){
      StardustSolo.enabled=false;
    }
    Locked=true;
    LabelStardust.text="EQUIPPED";
    SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
    SpriteBoton.enabled=true;
    this.gameObject.tag="Equipado";
  }
  /// <summary>
  /// Handles a press according to Accion. Stackable items raise their counter before charging so
  /// that RestarStardust lights and saves the new slot, then lower it again if the purchase fails.
  /// </summary>
  public void OnClick(){
    switch(Accion){
      case AccionEnum.Heart:
        // Example: with two hearts, Clicks becomes 3, RestarStardust lights HeartShield[2] and
        // saves 3; if stardust is short, it drops back to 2.
        Clicks++;
        if(Clicks<=3){
          RestarStardust();
          if(HayStardust){
            Dictionary<string,string> dimensions = new Dictionary<string, string>();
            dimensions.Add(Application.loadedLevelName, "Extra Heart");
            dimensions.Add("Total", "Extra Heart");
            dimensions.Clear();
            AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
            // The charge uses the price before this increase, e.g. 100, then 150, then 200 for the
            // three hearts.
            PrecioStardust+=50;
            LabelStardust.text=PrecioStardust.ToString();
            if(IsPowerUp){
              // Power-up buttons also add a shield heart to the running game through the
              // DibujadorCorazones object, which must exist in the scene.
              GameObject.Find("DibujadorCorazones").GetComponent<DibujadorCorazones>().AddShieldHeart();
            }
            if(Clicks==3){
              SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
              if(StardustSolo!=null){
                StardustSolo.enabled=false;
              }
              LabelStardust.text="FULL";
              SpriteBoton.enabled = true;
              this.gameObject.tag="Untagged";
            }
            if(LabelHeartGalaxia){
              LabelHeartGalaxia.text=Clicks.ToString();
            }
          }else{
            Clicks-=1;
          }
        }else{
          // A press beyond three hearts is undone at once, so Clicks stays at 3.
          Clicks-=1;
        }
        break;
      case AccionEnum.Bullet:
        // Same pattern as Heart with a limit of two; RestarStardust lights
        // ExtraBullet[ClicksBullets-1].
        ClicksBullets++;
          if(ClicksBullets<=2){
            RestarStardust();
            if(HayStardust){
              Dictionary<string,string> dimensions = new Dictionary<string, string>();
              dimensions.Add(Application.loadedLevelName, "Extra Bullet");
              dimensions.Add("Total", "Extra Bullet");
              dimensions.Clear();
              AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
              if(IsPowerUp){
                // The first bullet turns on ArmaCompl2, and the second turns on both ArmaCompl2
                // and ArmaCompl3 on the player's DisparoSelectivoIphone; both set PrimerDisparo.
                if(ClicksBullets==1 && GameObject.FindGameObjectWithTag("Player")){
                  DisparoSelectivoIphone DisparoAux=GameObject.FindGameObjectWithTag("Player").GetComponent<DisparoSelectivoIphone>();
                  DisparoAux.ArmaCompl2=true;
                  DisparoAux.PrimerDisparo=true;
                }
                if(ClicksBullets==2 && GameObject.FindGameObjectWithTag("Player")){
                  DisparoSelectivoIphone DisparoAux=GameObject.FindGameObjectWithTag("Player").GetComponent<DisparoSelectivoIphone>();
                  DisparoAux.ArmaCompl2=true;
                  DisparoAux.ArmaCompl3=true;
                  DisparoAux.PrimerDisparo=true;
                }
              }
              if(LabelBulletGalaxia){
                LabelBulletGalaxia.text=ClicksBullets.ToString();
              }
              if(ClicksBullets==2){
                SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
                if(StardustSolo!=null){
                  StardustSolo.enabled=false;
                }
                LabelStardust.text="FULL";
                SpriteBoton.enabled = true;
                this.gameObject.tag="Untagged";
              }
            }else{
              ClicksBullets-=1;
            }
          }
        // Stores whatever ClicksBullets holds after the branch above, including after a refused
        // purchase has been rolled back.
        BalasAux=ClicksBullets;
        PlayerPrefs.SetInt("BalasAux",BalasAux);
        break;
      case AccionEnum.Triple:
        // When Locked, nothing is charged, and the HayStardust check below reads the value left by
        // the previous RestarStardust call.
        if(!Locked){
          RestarStardust();
        }
        if(HayStardust){
          Dictionary<string,string> dimensions = new Dictionary<string, string>();
          dimensions.Add(Application.loadedLevelName, "Triple Gun");
          dimensions.Add("Total", "Triple Gun");
          dimensions.Clear();
          AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
          // Start compares this saved string with AccionString to restore the equipped state.
          PlayerPrefs.SetString("ShopWeapon","Triple");
          if(SpriteWeapon){
            SpriteWeapon.sprite=articulo_tripleGun_weapon;
          }
          DesactivarBoton();
          // Each listed button returns to its buyable state, so only this weapon shows "EQUIPPED".
          for(int i=0;i<ShopManagerOther.Length;i++){
            ShopManagerOther[i].ReactivarBoton();
          }
        }
        break;
      // Same flow as Triple, saving "Machine".
      case AccionEnum.Machine:
        if(!Locked){
          RestarStardust();
        }
        if(HayStardust){
          Dictionary<string,string> dimensions = new Dictionary<string, string>();
          dimensions.Add(Application.loadedLevelName, "Machine Gun");
          dimensions.Add("Total", "Machine Gun");
          dimensions.Clear();
          AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
          PlayerPrefs.SetString("ShopWeapon","Machine");
          if(SpriteWeapon){
            SpriteWeapon.sprite=articulo_MachineGun_weapon;
          }
          DesactivarBoton();
          for(int i=0;i<ShopManagerOther.Length;i++){
            ShopManagerOther[i].ReactivarBoton();
          }
        }
        break;
      // Same flow as Triple, saving "FlameThrower".
      case AccionEnum.FlameThrower:
        if(!Locked){
          RestarStardust();
        }
        if(HayStardust){
          Dictionary<string,string> dimensions = new Dictionary<string, string>();
          dimensions.Add(Application.loadedLevelName, "FlameThrower");
          dimensions.Add("Total", "FlameThrower");
          dimensions.Clear();
          AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
          PlayerPrefs.SetString("ShopWeapon","FlameThrower");
          if(SpriteWeapon){
            SpriteWeapon.sprite=articulo_Flamethrower_weapon;
          }
          DesactivarBoton();
          for(int i=0;i<ShopManagerOther.Length;i++){
            ShopManagerOther[i].ReactivarBoton();
          }
        }
        break;
      // Same flow as Triple, saving "Ball".
      case AccionEnum.Ball:
        if(!Locked){
          RestarStardust();
        }
        if(HayStardust){
          Dictionary<string,string> dimensions = new Dictionary<string, string>();
          dimensions.Add(Application.loadedLevelName, "Ball Gun");
          dimensions.Add("Total", "Ball Gun");
          dimensions.Clear();
          AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
          PlayerPrefs.SetString("ShopWeapon","Ball");
          if(SpriteWeapon){
            SpriteWeapon.sprite=articulo_BallGun_weapon;
          }
          DesactivarBoton();
          for(int i=0;i<ShopManagerOther.Length;i++){
            ShopManagerOther[i].ReactivarBoton();
          }
        }
        break;
      // Same flow as Triple, saving "Spike".
      case AccionEnum.Spike:
        if(!Locked){
          RestarStardust();
        }
        if(HayStardust){
          Dictionary<string,string> dimensions = new Dictionary<string, string>();
          dimensions.Add(Application.loadedLevelName, "Spike Gun");
          dimensions.Add("Total", "Spike Gun");
          dimensions.Clear();
          AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
          PlayerPrefs.SetString("ShopWeapon","Spike");
          if(SpriteWeapon){
            SpriteWeapon.sprite=articulo_SpikeGun_weapon;
          }
          DesactivarBoton();
          for(int i=0;i<ShopManagerOther.Length;i++){
            ShopManagerOther[i].ReactivarBoton();
          }
        }
        break;
      case AccionEnum.TrajeRobot:
        // Reads ownership before deciding. An unowned robot is charged; an owned one is selected
        // for free.
        TrajeComprado=PlayerPrefsX.GetBoolArray("TrajeComprado");
        if(!Locked){
          if(TrajeComprado[1]==false){
            RestarStardust();
          }else{
              SpriteBoton.enabled = true;
              LabelStardust.text="SELECTED";
              Locked=false;
              SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
              StardustSolo.enabled=false;
              PlayerPrefs.SetString("TrajeDot","Robot");
              GameObject[] Botones;
              // Every button tagged "Traje", this one included, is untagged and made clickable;
              // this button is then retagged so it alone holds the selection.
              Botones=GameObject.FindGameObjectsWithTag("Traje");
              if(Botones.Length>0){
                for(int i=0;i<Botones.Length;i++){
                  Botones[i].tag="Untagged";
                  Botones[i].GetComponent<Button>().interactable = true;
                }
              }
                // The other costume labels are turned back from "SELECTED" to "EQUIP?".
                if(LabelTraje1.text=="SELECTED"){
                  LabelTraje1.text="EQUIP?";
                }
                if(LabelTraje2.text=="SELECTED"){
                  LabelTraje2.text="EQUIP?";
                }
                this.gameObject.tag="Traje";
            }
        }
        // This block is not guarded by the branch above, so it runs whenever HayStardust is true,
        // including a value left by an earlier call.
        if(HayStardust){
          AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
          PlayerPrefs.SetString("TrajeDot","Robot");
          Dictionary<string,string> dimensions = new Dictionary<string, string>();
          dimensions.Add(Application.loadedLevelName, "Robot Custome");
          dimensions.Add("Total", "Robot Custome");
          dimensions.Clear();
          // Marks the robot as owned and writes the whole array back.
          TrajeComprado[1]=true;
          PlayerPrefsX.SetBoolArray("TrajeComprado",TrajeComprado);
          SpriteWeapon.sprite=articulo_Traje02_0_sprite;
          LabelStardust.text="SELECTED";
          Locked=false;
          SpriteBoton.enabled=true;
          SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
          StardustSolo.enabled=false;
          GameObject[] Botones;
          Botones=GameObject.FindGameObjectsWithTag("Traje");
          if(Botones.Length>0){
            for(int i=0;i<Botones.Length;i++){
              // This button is skipped so it stays non-interactable while selected.
              if(Botones[i]!=this.gameObject){
                Botones[i].tag="Untagged";
                Botones[i].GetComponent<Button>().interactable=true;
              }
            }
          }
          PlayerPrefs.SetString("TrajeDot","Robot");
          if(LabelTraje1.text=="SELECTED"){
            LabelTraje1.text="EQUIP?";
          }
          if(LabelTraje2.text=="SELECTED"){
            LabelTraje2.text="EQUIP?";
          }
          this.gameObject.tag="Traje";
        }
        break;
      case AccionEnum.TrajeMosca:
      // Unlike the robot case, Locked is not checked: an unowned Mosca costume is always charged,
      // and an owned one is selected for free.
      TrajeComprado=PlayerPrefsX.GetBoolArray("TrajeComprado");
        if(TrajeComprado[0]==false){
          RestarStardust();
        }else{
          LabelStardust.text="SELECTED";
          Locked=false;
          SpriteBoton.enabled=true;
          SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
          StardustSolo.enabled=false;
          PlayerPrefs.SetString("TrajeDot","Mosca");
          GameObject[] Botones;
          Botones=GameObject.FindGameObjectsWithTag("Traje");
          if(Botones.Length>0){
            for(int i=0;i<Botones.Length;i++){
              Botones[i].tag="Untagged";
              Botones[i].GetComponent<Button>().interactable=true;
            }
          }
            if(LabelTraje1.text=="SELECTED"){
              LabelTraje1.text="EQUIP?";
            }
            if(LabelTraje2.text=="SELECTED"){
              LabelTraje2.text="EQUIP?";
            }
            this.gameObject.tag="Traje";
        }
        if(HayStardust){
          Dictionary<string,string> dimensions = new Dictionary<string, string>();
          dimensions.Add(Application.loadedLevelName, "Fly Custome");
          dimensions.Add("Total", "Fly Custome");
          dimensions.Clear();
          AudioSource.PlayClipAtPoint(ClipCompra,this.transform.position);
          PlayerPrefs.SetString("TrajeDot","Mosca");
          // Marks Mosca (index 0) as owned and saves the array.
          TrajeComprado[0]=true;
          PlayerPrefsX.SetBoolArray("TrajeComprado",TrajeComprado);
          SpriteWeapon.sprite=articulo_Traje01_0_sprite;
          LabelStardust.text="SELECTED";
          Locked=false;
          SpriteBoton.enabled=true;
          SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
          StardustSolo.enabled=false;
          GameObject[] Botones;
          Botones=GameObject.FindGameObjectsWithTag("Traje");
          if(Botones.Length>0){
            for(int i=0;i<Botones.Length;i++){
              if(Botones[i]!=this.gameObject){
                Botones[i].tag="Untagged";
                Botones[i].GetComponent<Button>().interactable=true;
              }
            }
          }
          if(LabelTraje1.text=="SELECTED"){
            LabelTraje1.text="EQUIP?";
          }
          if(LabelTraje2.text=="SELECTED"){
            LabelTraje2.text="EQUIP?";
          }
          this.gameObject.tag="Traje";
        }
        break;
      // The default costume is always free: it is selected at once, with no charge and no
      // HayStardust check.
      case AccionEnum.TrajeNormal:

        LabelStardust.text="SELECTED";
        Locked=false;
        SpriteBoton.enabled=true;
        SpriteBoton.gameObject.GetComponent<Button>().interactable = false;
        StardustSolo.enabled=false;
        PlayerPrefs.SetString("TrajeDot","Normal");
        GameObject[] Botones1;
        Botones1=GameObject.FindGameObjectsWithTag("Traje");
        if(Botones1.Length>0){
          for(int i=0;i<Botones1.Length;i++){
            if(Botones1[i]!=this.gameObject){
              Botones1[i].tag="Untagged";
              Botones1[i].GetComponent<Button>().interactable=true;
            }
          }
        }
          if(LabelTraje1.text=="SELECTED"){
            LabelTraje1.text="EQUIP?";
          }
          if(LabelTraje2.text=="SELECTED"){
            LabelTraje2.text="EQUIP?";
          }
          this.gameObject.tag="Traje";
        break;
      default:
        break;
    }
  }
  /// <summary>
  /// Reads the "TotalStardusts" balance (0 if the key is absent) and subtracts the price. For
  /// example, a balance of 120 with a price of 150 gives -30, so nothing is saved and a store view
  /// opens. A balance of 200 saves 50 and sets HayStardust.
  /// </summary>
  void RestarStardust(){
    int TotalAux=0;
    if(PlayerPrefs.HasKey("TotalStardusts")){
      TotalAux=PlayerPrefs.GetInt("TotalStardusts");
    }
    TotalAux-=PrecioStardust;
    if(TotalAux<0){
      HayStardust=false;
      // Opens the GetMoreStardust store if one exists, otherwise calls ActivarCamaraTiendaMonedas,
      // which must then be present.
      if(GameObject.FindObjectOfType(typeof(GetMoreStardust))){
        GetMoreStardust IPA=GameObject.FindObjectOfType(typeof(GetMoreStardust)) as GetMoreStardust;
        IPA.ActivarTienda();
      }else{
        ActivarCamaraTiendaMonedas IPA1=GameObject.FindObjectOfType(typeof(ActivarCamaraTiendaMonedas)) as ActivarCamaraTiendaMonedas;
        IPA1.ActivarCamaraGalaxia();
      }
    }else{
      HayStardust=true;
      PlayerPrefs.SetInt("TotalStardusts",TotalAux);
      // Every ContadorStardust display in the scene is refreshed after the new balance is saved.
      ContadorStardust[] Contadores=FindObjectsOfType(typeof(ContadorStardust)) as ContadorStardust[];
	  for (int i = 0; i<Contadores.Length;i++){
		  Contadores[i].ActualizarStardust(false);
	  }
      // Uses the counter OnClick has just raised, so these indexes assume at least one increment;
      // a Heart or Bullet call with a zero counter would index -1.
      switch(Accion){
        case AccionEnum.Heart:
          HeartShield[Clicks-1].enabled=true;
          PlayerPrefs.SetInt("ShopHeart",Clicks);
          break;
        case AccionEnum.Bullet:
          ExtraBullet[ClicksBullets-1].enabled=true;
          PlayerPrefs.SetInt("ShopBullet",ClicksBullets);
          break;
      }
    }
  }
}
