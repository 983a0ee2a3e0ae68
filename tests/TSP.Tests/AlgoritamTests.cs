/*
 * Checks PMX on a fixed-seed random 12-city problem with 500 random parent pairs and cut points:
 * each child must hold every city 0 to 11 once and match one of the two parent orders as
 * IzRoditelja defines it.
 */
using System;
using System.Collections;
using Xunit;

namespace TSP.Tests
{
	public class AlgoritamTests
	{
		// True when the child holds b's cities at t1+1..t2 and a's city wherever a's city is not
		// in that segment.
		static bool IzRoditelja(ArrayList dijete, ArrayList a, ArrayList b, int t1, int t2)
		{
			// With t1 = 3 and t2 = 7, the segment is b's cities at positions 4 to 7, four of them.
			ArrayList segment = b.GetRange(t1 + 1, t2 - t1);
			for (int i = 0; i < dijete.Count; i++)
			{
				bool uSegmentu = i > t1 && i <= t2;
				if (uSegmentu && (int)dijete[i] != (int)b[i]) return false;
				// A position whose city from a already lies in the segment is not checked, since
				// that city can't also stay there.
				if (!uSegmentu && !segment.Contains(a[i]) && (int)dijete[i] != (int)a[i]) return false;
			}
			return true;
		}

		[Fact]
		public void Pmx_GivesAPermutationWhoseSegmentComesFromTheOtherParent()
		{
			const int n = 12;
			Random rnd = new Random(7);
			double[][] udaljenosti = new double[n][];
			for (int i = 0; i < n; i++)
			{
				udaljenosti[i] = new double[n];
				for (int j = 0; j < i; j++)
					udaljenosti[i][j] = udaljenosti[j][i] = rnd.Next(1, 100);
			}
			Algoritam algoritam = new Algoritam(40, n, udaljenosti);

			for (int k = 0; k < 500; k++)
			{
				ArrayList rod1 = ((Kromosom)algoritam.Populacija[rnd.Next(40)]).Chromosome;
				ArrayList rod2 = ((Kromosom)algoritam.Populacija[rnd.Next(40)]).Chromosome;
				// t1 runs from 0 to 10 and t2 from t1 + 1 to 11, so the segment always holds at
				// least one city and stays inside the tour.
				int t1 = rnd.Next(n - 1);
				int t2 = rnd.Next(t1 + 1, n);
				ArrayList dijete = algoritam.PartiallyMatchedCrossover(new Kromosom(rod1, 0), new Kromosom(rod2, 0), t1, t2).Chromosome;

				Assert.Equal(n, dijete.Count);
				for (int grad = 0; grad < n; grad++)
					Assert.Contains(grad, dijete.ToArray());
				// Of the two children, the shorter is returned.
				Assert.True(IzRoditelja(dijete, rod1, rod2, t1, t2) || IzRoditelja(dijete, rod2, rod1, t1, t2));
			}
		}
	}
}
