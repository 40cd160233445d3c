using UnityEngine;
using UnityEngine.UI;

public class PingPongUI : MonoBehaviour
{

		public enum Movimiento
		{
				posicionArriba,
				posicionLateral,
				escala,
				cambiarAlpha
		}

		private float timer;//timer interno de la animación
		public AnimationCurve curve;//curva de animación
		private Image imagen;//imagen UGUI
		private float value;//valor intermedio de la animación
		public float valorFinal;//valor final de la animación
		public Movimiento tipoMovimiento;//tipo de movimiento o efecto de animación

		public float duracionTransicion = 1;//duración de la transición en segundos. Valor negativo para invertir la dirección. 

		public float valorInicial = 1;//valor inicial de la animación
	
		void Start ()
		{
				imagen = GetComponent<Image> ();//obtener componente image
		}
	
		void Update ()
		{

				//evaluar la curva dado un porcentaje a través de una interpolación lerp.
				//el porcentaje se consigue por el timer evaluado con un valor de transición
				value = Mathf.Lerp (valorInicial, valorFinal, curve.Evaluate (timer));
				//un tiempo acumulado con la variable multiplicada por la duración de la transición
				timer += Time.deltaTime * duracionTransicion;

				//aplicar el valor intermedio de la  ping en la propiedad correspondiente
				switch (tipoMovimiento) {
				case Movimiento.cambiarAlpha:
						//cambiar alpha de la imagen

						imagen.color = new Color (imagen.color.r, imagen.color.g, imagen.color.b, value);
						break;
				case Movimiento.escala:
						//cambiar escala de la imagen
						imagen.rectTransform.localScale = new Vector3 (value, value, 0);
						break;
				case Movimiento.posicionArriba:
						//subir o bajar la imagen editando las posición local
						imagen.rectTransform.anchoredPosition = new Vector2 (imagen.rectTransform.anchoredPosition.x, value);
						break;
				case Movimiento.posicionLateral:
						//mover a los lados la imagen editando las posiciones locales
						imagen.rectTransform.anchoredPosition = new Vector2 (value, imagen.rectTransform.anchoredPosition.y);
						break;
			
				}

		}
}
