/*
 * Plain data holder with four public fields and no behaviour of its own.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class Progreso
	{
		public DateTime ultimoEvento;
		public int numeroSesion;
		public int experiencia;
        public Partida ultimaPartida;       
	}
}
