using UnityEngine;

namespace AssemblyCSharp
{
    public static class MemoryCard
    {
		
		public const string NUMERO_SESION = "DATA_GA_SESSION_NUMBER";


		public static bool listo = false;

        
		// Valores globales
        public static int sesion;
        

        static MemoryCard()
        {

			if (PlayerPrefs.HasKey (NUMERO_SESION))
			{
			}
        }

        // Carga una partida
        private static void CargarPartida()
        {
		}
		
       

		
		// Crea un nuevo jugador
        private static void nuevojugador()
        {
			// Establecemos el numero de la sesion
			sesion = 1;
        }

		
    }

    public class Partida
    {
		public string categoria;
		public string tipo;
		public int nivel;
		public int intentos;


		// Creador para leer datos
		public Partida()
		{
		}

		// Creador de la partida
		public Partida(int nivel, bool farmeo, int intentos){
			// Every match gets the fixed category "01_saga".
			this.categoria = "01_saga";
			this.nivel = nivel;
			this.intentos = intentos;

			if(farmeo){
				this.tipo = "farmeo";
			}else{
				// Farming takes priority over the attempt count. Only a non-farm match with
				// exactly one attempt is tagged "primerIntento".
				this.tipo = intentos == 1 ? "primerIntento" : "partida";	// Si es el primer intento lo marca como primer intento
			}
		}

		public static void crearPartida(int nivel, bool farmeo, int intentos){
		}

	


	}
}
