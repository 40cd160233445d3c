using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class StartUpTests : GameTest
	{
		[Fact]
		public void FirstRunWritesSaveDefaults()
		{
			Host.Build(() =>
			{
				Add<ScoreAcumuladoScript>("ScoreAcumulado");
				Add<BorrarPlayerPref>("BotonStart").BotonStart = true;
			});
			Host.Step();
			Assert.Equal(1, PlayerPrefs.GetInt("PrimeraVez"));
			Assert.Equal("Normal", PlayerPrefs.GetString("TrajeDot"));
			Assert.Equal(1, PlayerPrefs.GetInt("ActivarDaily"));
			bool[] bloqueo = PlayerPrefsX.GetBoolArray("DatosBloqueo");
			Assert.Equal(20, bloqueo.Length);
			Assert.True(bloqueo[0]);
			Assert.Equal(20, PlayerPrefsX.GetStringArray("DatosRanking").Count(r => r == "SC"));
		}
	}
}
