/*
 * Serializable data for one cut-scene step: a sprite, a delay, an optional special sprite or
 * objects, and the behaviour to apply.
 */
using UnityEngine;

[System.Serializable]
public class EstructuraCutScene {

	public Sprite spriteCutScene;
	public int tiempoRetardo;
	public Sprite spriteEspecial;
	public GameObject[] spriteConComportamiento;
	public enum Comportamientos{Nothing,MoveLeft,ChangeBackgroundWhite,ChangeBackgroundRed,SpecialSprite,AddGameObject};
	public Comportamientos tipoComportamiento;
}
