namespace TSP
{
	/// <summary>
	/// Summary description for Parametri.
	/// </summary>
	public class Parametri
	{
		/// <summary>
		/// The short fields holding percentages, such as VjerojatnostKrizanja and
		/// VjerojatnostMutacije, are used on a 0-100 scale. The Vrsta fields are numeric choices of
		/// operator or selection kind.
		/// </summary>
		public int VelPopulacije;
		public short UvjetZaustavljanja;
		public int BrojGeneracija;
		public int NepromjenjeniNajbolji;
		public bool BrisanjeDuplikata;
		public short VrstaSelekcije;
		public short VjerojatnostKrizanja;
		public double Epsilon;
		public short VelTurnira;
		public short VrstaKrizanja;
		public short VrstaMutacije;
		public short VjerojatnostMutacije;

		/// <summary>
		/// Oni se inicijaliziraju na D E F A U L T !
		/// </summary>
		public Parametri()
		{
			Default();
		}

		/// <summary>
		/// Copy konstruktor
		/// </summary>
		/// <param name="parametri"></param>
		public Parametri(Parametri parametri)
		{
			VelPopulacije = parametri.VelPopulacije;
			UvjetZaustavljanja = parametri.UvjetZaustavljanja;
			BrojGeneracija = parametri.BrojGeneracija;
			NepromjenjeniNajbolji = parametri.NepromjenjeniNajbolji;
			BrisanjeDuplikata = parametri.BrisanjeDuplikata;
			VrstaSelekcije = parametri.VrstaSelekcije;
			VjerojatnostKrizanja = parametri.VjerojatnostKrizanja;
			Epsilon = parametri.Epsilon;
			VelTurnira = parametri.VelTurnira;
			VrstaKrizanja = parametri.VrstaKrizanja;
			VrstaMutacije = parametri.VrstaMutacije;
			VjerojatnostMutacije = parametri.VjerojatnostMutacije;
		}

		/// <summary>
		/// Postavlja neke deault vrijednosti svim parametrima.
		/// </summary>
		public void Default()
		{
			// Defaults: population 100, 100 generations, stop after 10 generations with no change
			// in the best tour, 30% crossover, 10% mutation, mutation kind 2, tournament size 3,
			// and epsilon 0.00005 for treating two tour lengths as duplicates.
			VelPopulacije = 100;
			UvjetZaustavljanja = 0;
			BrojGeneracija = 100;
			NepromjenjeniNajbolji = 10;
			BrisanjeDuplikata = false;
			VrstaSelekcije = 0;
			VjerojatnostKrizanja = 30;
			Epsilon = 0.00005;
			VelTurnira = 3;
			VrstaKrizanja = 0;
			VrstaMutacije = 2;
			VjerojatnostMutacije = 10;
		}
	}
}
