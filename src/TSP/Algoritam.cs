using System;
using System.Collections;

namespace TSP
{
	/// <summary>
	/// Summary description for Algoritam.
	/// </summary>
	public class Algoritam
	{
		private double[][] udaljenosti;
		private int _brojGradova;
		private int _velPopulacije;
		private int _vjerSelekcije;
		private double _epsilon;
		public ArrayList Populacija;
		public ArrayList SortPop;
		// One generator for every draw: a new Random() for each call takes its seed from the clock,
		// so calls within one tick would repeat the same draws.
		private Random rand = new Random();

		public Algoritam(int brojClanova, int brGradova, int vjerSel, double epsilon, double[][] matricaUdalj)
		{
			//inicijalziranje gradova
			udaljenosti = new double[brGradova][];
			for(int i=0;i<brGradova;i++)
			{
				udaljenosti[i] = new double[brGradova];
				for(int j=0;j<brGradova;j++)
					udaljenosti[i][j]=matricaUdalj[i][j];
			}

			Populacija = new ArrayList();
			SortPop = new ArrayList();
			_brojGradova = brGradova;
			_vjerSelekcije = vjerSel;
			_epsilon = epsilon;
			_velPopulacije = brojClanova;
			inicijaliziraj(brojClanova);
		}

		/// <summary>
		/// konstruktor za brisanje duplikata->nema _vjerSelekcije i _epsilona
		/// </summary>
		/// <param name="brojClanova"></param>
		/// <param name="brGradova"></param>
		public Algoritam(int brojClanova, int brGradova, double[][] matricaUdalj)
		{
			udaljenosti = new double[brGradova][];
			for(int i=0;i<brGradova;i++)
			{
				udaljenosti[i] = new double[brGradova];
				for(int j=0;j<brGradova;j++)
					udaljenosti[i][j]=matricaUdalj[i][j];
			}

			Populacija = new ArrayList();
			SortPop = new ArrayList();
			_brojGradova = brGradova;
			_velPopulacije = brojClanova;
			inicijaliziraj(brojClanova);

		}

		/// <summary>
		/// Builds each tour by drawing random cities and rejecting repeats, so every tour is a
		/// permutation of 0..brojGradova-1. The scratch list is copied by Kromosom and then cleared
		/// for reuse.
		/// </summary>
		private void inicijaliziraj(int brojClanova)
		{
			ArrayList jedinkaTmp = new ArrayList();
			for(int i=0; i<brojClanova; i++)
			{
				for(int j=0; j<_brojGradova; j++)
				{
					int random = rand.Next(_brojGradova);
					if(jedinkaTmp.Contains(random)) j--;
					else jedinkaTmp.Add(random);
				}
				Kromosom jedinka = new Kromosom(jedinkaTmp, izracunajDobrotu(jedinkaTmp));
				Populacija.Add(jedinka);
				jedinkaTmp.Clear();
			}
		}

		/// <summary>
		/// racuna dobru kromosoma
		/// </summary>
		/// <param name="kromosom"></param>
		/// <returns></returns>
		private double izracunajDobrotu(ArrayList kromosom)
		{
			double duljina = 0;
			int index;
			foreach(int grad in kromosom)
			{
				// Tour length includes the closing edge from the last city back to the first,
				// because the index wraps with modulo. IndexOf assumes each city appears once; a
				// repeated city would reuse its first position.
				index = (kromosom.IndexOf(grad)+1)%_brojGradova;
				duljina += udaljenosti[grad][(int)kromosom[index]];
			}

			return duljina;
		}
		/// <summary>
		/// sortira prema veličini dobre kromosoma
		/// </summary>
		private void sort()
		{
			// SortPop is never cleared here, so every call appends the current population to
			// whatever it already holds.
			foreach(Kromosom kromosom in Populacija)
				SortPop.Add(kromosom);

			SortPop.Sort();
			Populacija.Sort();
		}

		/// <summary>
		/// prirodna selekcija
		/// </summary>
		public void PrirodnaSelekcija()
		{
			// With a population of 100 and a selection value of 30, 100*30/100 gives 30 tours to
			// remove. The division is integer division, done before the conversion.
			int kojeMakni = Convert.ToInt32(_velPopulacije*_vjerSelekcije/100);
			bool prviJeJedan = false;
			ArrayList aIndexRazlika = new ArrayList();

			sort();
			int index;
			foreach(Kromosom pocetni in SortPop)
			{
				//akoje prvi onda sve ok, no pazi nastavit svakako
				if(!prviJeJedan) prviJeJedan=true;
				else
				{
					index = SortPop.IndexOf(pocetni)-1;

					// SortPop is in descending length order, so a previous-minus-current
					// difference below epsilon marks two near-equal tours. The earlier one of the
					// pair is recorded for removal.
					if((((Kromosom)SortPop[index]).DuljinaPuta-pocetni.DuljinaPuta)<_epsilon)
					{
						kojeMakni--;
						aIndexRazlika.Add(index);
					}

					if(kojeMakni==0)
						break;
				}
			}

			int temp9;
			// Each RemoveAt shifts later items down by one, so every still-pending index is
			// decremented to keep pointing at the same tour.
			for(int w=0;w<aIndexRazlika.Count;w++)
			{
				SortPop.RemoveAt((int)aIndexRazlika[w]);
				for(int p=w+1;p<aIndexRazlika.Count;p++)
				{
					temp9 = (int)aIndexRazlika[p];
					temp9--;
					aIndexRazlika[p] = temp9;
				}
			}
			
			// If too few near-duplicates were found, the rest are taken from the front of SortPop,
			// which holds the longest tours under the reversed CompareTo.
			if(kojeMakni>0)
				for(;kojeMakni>0;kojeMakni--)
					SortPop.RemoveAt(0);
		}

		/// <summary>
		/// Greedy Crossover
		/// </summary>
		/// <param name="Rod1"></param>
		/// <param name="Rod2"></param>
		/// <returns></returns>
		public Kromosom GreedyCrossover(Kromosom Rod1, Kromosom Rod2)
		{
			ArrayList temp = new ArrayList();
			ArrayList temp1 = new ArrayList();
			ArrayList temp2 = new ArrayList();
			
			temp1 = Rod1.Chromosome;
			temp2 = Rod2.Chromosome;

			temp.Add(temp1[0]);

			for(int i=1;i<temp1.Count;i++)
			{
				// Finds the successor of the last placed city in each parent, wrapping from the
				// end back to position 0.
				int indexTemp1 = (temp1.IndexOf(temp[i-1])+1)%_brojGradova;
				int indexTemp2 = (temp2.IndexOf(temp[i-1])+1)%_brojGradova;
				int tempTrenutniElement = (int)temp[i-1];
				// When both successors are already used, a random unused city is drawn instead.
				// Otherwise the unused one is taken, or the nearer one when both are free.
				if(temp.IndexOf(temp1[indexTemp1])!=-1 && temp.IndexOf(temp2[indexTemp2])!=-1)
				{
					//generiram random dok ne ucitam element koji je netren u temp
					int tempRandom;
					do
					{
						tempRandom = rand.Next(_brojGradova);
					}while(temp.IndexOf(tempRandom)!=-1);
					//nasao godu pa ju dodajem
					temp.Add(tempRandom);
				}
				else if(temp.IndexOf(temp1[indexTemp1])!=-1) temp.Add(temp2[indexTemp2]);
				else if(temp.IndexOf(temp2[indexTemp2])!=-1) temp.Add(temp1[indexTemp1]);
				else if(udaljenosti[tempTrenutniElement][(int)temp1[indexTemp1]]<=udaljenosti[tempTrenutniElement][(int)temp2[indexTemp2]])
					temp.Add(temp1[indexTemp1]);
				else if(udaljenosti[tempTrenutniElement][(int)temp1[indexTemp1]]>udaljenosti[tempTrenutniElement][(int)temp2[indexTemp2]])
					temp.Add(temp2[indexTemp2]);
			}

			Kromosom noviKromosom = new Kromosom(temp, izracunajDobrotu(temp));
			return noviKromosom;
		}

		/// <summary>
		/// Partially Matched Crossover(PMX)
		/// </summary>
		/// <param name="Rod1"></param>
		/// <param name="Rod2"></param>
		/// <param name="tockaP1"></param>
		/// <param name="tockaP2"></param>
		/// <returns></returns>
		public Kromosom PartiallyMatchedCrossover(Kromosom Rod1, Kromosom Rod2, int tockaP1, int tockaP2)
		{
			ArrayList temp1 = new ArrayList();
			ArrayList temp2 = new ArrayList();
			
			int i;
			//inicijaliziram arraye sa null
			for(i=0;i<_brojGradova;i++)
			{
				temp1.Add(null);
				temp2.Add(null);
			}

			//zapisujem izmedju točki kormosome
			for(i=tockaP1+1;i<=tockaP2;i++)
			{
				temp2[i] = Rod1.Chromosome[i];
				temp1[i] = Rod2.Chromosome[i];
			}

			for(i=0;i<_brojGradova;i++)
			{
				if(i>tockaP1 && i<=tockaP2) continue;
				// A conflicting city is replaced through the matching of the swapped segment. The
				// mapping is followed until it reaches a city that is free.
				if(temp1.Contains(Rod1.Chromosome[i]))
				{
					int index = Rod2.Chromosome.IndexOf(Rod1.Chromosome[i]);
					while(temp1.Contains(Rod1.Chromosome[index]))
						index = Rod2.Chromosome.IndexOf(Rod1.Chromosome[index]);
					temp1[i] = Rod1.Chromosome[index];
				}
				else temp1[i] = (int)Rod1.Chromosome[i];
				//na isti naèin ponavljam za drugi
				if(temp2.Contains(Rod2.Chromosome[i]))
				{
					int index = Rod1.Chromosome.IndexOf(Rod2.Chromosome[i]);
					while(temp2.Contains(Rod2.Chromosome[index]))
						index = Rod1.Chromosome.IndexOf(Rod2.Chromosome[index]);
					temp2[i] = Rod2.Chromosome[index];

				}
				else temp2[i] = (int)Rod2.Chromosome[i];
			}

			//napravim prvi i drugi kromosom
			Kromosom prvi = new Kromosom(temp1, izracunajDobrotu(temp1));
			Kromosom drugi = new Kromosom(temp2, izracunajDobrotu(temp2));
			//i vracam dobro onoga sa kracim putem
			if(prvi.DuljinaPuta<drugi.DuljinaPuta) return prvi;
			else return drugi;
		}

		/// <summary>
		/// Greedy Subtour Crossover
		/// </summary>
		/// <param name="Rod1"></param>
		/// <param name="Rod2"></param>
		/// <returns></returns>
		public Kromosom GreedySubtourCrossover(Kromosom Rod1, Kromosom Rod2)
		{
			ArrayList temp = new ArrayList();
			bool prvi = true;
			bool drugi = true;

			//prvi izabiriem slucajan grad
			int izabrani = rand.Next(_brojGradova);
			//od njega racunam indexe
			int index1 = Rod1.Chromosome.IndexOf(izabrani);
			int index2 = Rod2.Chromosome.IndexOf(izabrani);

			temp.Add(izabrani);
			
			// Grows a subtour outward from the chosen city: backwards through Rod1, prepended, and
			// forwards through Rod2, appended. Each side stops at its first city that is already
			// present.
			do
			{
				//preko indexa izvlacim elemnte
				if(index1==0)index1 = _brojGradova;
				// index1 was raised to brojGradova when it was 0, so stepping back from position 0
				// wraps to the last position.
				index1 = (index1-1)%_brojGradova;
				index2 = (index2+1)%_brojGradova;
				
				//stavit 1. kao index 0, a da se ostali pomaknu za 1

				//ponavljam za oba
				if(prvi)if(temp.Contains(Rod1.Chromosome[index1])) prvi=false;
						else
						{
							temp.Add(null);
							for(int i=temp.Count-1;i>0;i--) temp[i] = temp[i-1];
							temp[0] = Rod1.Chromosome[index1];
						}
						
				if(drugi) if(temp.Contains(Rod2.Chromosome[index2]))drugi=false;
						else temp.Add(Rod2.Chromosome[index2]);

			}while(prvi || drugi);

			// Fills the remaining positions with random unused cities until the tour holds every
			// city.
			while(temp.Count<_brojGradova)
			{
				//nastavljam do kraja generirati random i stavljati elemente u temp ako nisu vec stavljeni
				int tempRandom;
				
					tempRandom = rand.Next(_brojGradova);
				//znaci da ne stavljam elemenet
				if(temp.Contains(tempRandom));
				else temp.Add(tempRandom);
			}

			//sad temp bi trebao bit dobar pa ga tako i dobodam
			Kromosom novi = new Kromosom(temp, izracunajDobrotu(temp));
			return novi;
		}
		/// <summary>
		/// jednostavno mutirana, okida sa jednom vjerojatnosti malom
		/// </summary>
		/// <param name="zaMutirati"></param>
		/// <returns></returns>
		public Kromosom JednostavnaMutacija(Kromosom zaMutirati)
		{
			ArrayList temp = new ArrayList();
			foreach(int broj in zaMutirati.Chromosome)
				temp.Add(broj);

			// indexI and indexJ may be equal, in which case the tour is left unchanged.
			int indexI = rand.Next(_brojGradova);
			int indexJ = rand.Next(_brojGradova);
				int temp2 = (int)temp[indexI];
				temp[indexI] = temp[indexJ];
				temp[indexJ] = temp2;
			 
			Kromosom kromosom = new Kromosom(temp, izracunajDobrotu(temp));
			return kromosom;
		}

		/// <summary>
		/// Swap mutation
		/// </summary>
		/// <param name="zaMutirati"></param>
		/// <returns></returns>
		public Kromosom GreedySwapMutacija(Kromosom zaMutirati)
		{
			ArrayList temp = new ArrayList();
			foreach(int broj in zaMutirati.Chromosome)
				temp.Add(broj);

			int indexI = rand.Next(_brojGradova);
			int indexJ = rand.Next(_brojGradova);
			int temp2 = (int)temp[indexI];
			temp[indexI] = temp[indexJ];
			temp[indexJ] = temp2;

			Kromosom kromosom = new Kromosom(temp, izracunajDobrotu(temp));

			// Keeps the swapped tour only if it is no longer than the input. On a tie the new tour
			// wins.
			if(kromosom.DuljinaPuta<=zaMutirati.DuljinaPuta) return kromosom;
			else return zaMutirati;
				 
			
		}

		/// <summary>
		/// 2-opt optimizacija
		/// </summary>
		/// <param name="zaOptimizirati"></param>
		/// <returns></returns>
		public Kromosom _2opt(Kromosom zaOptimizirati)
		{
			double staraDuljina;
			do
			{
				staraDuljina = zaOptimizirati.DuljinaPuta;
				for(int i=0;i<_brojGradova;i++)
				{
					for(int j=i+2; j<_brojGradova; j++)
					{
						//uvjet
						int a=i;
						int b=(i+1)%_brojGradova;
						int c=j;
						int d=(j+1)%_brojGradova;
						
						//ako je bolja razmjena onda
						if(udaljenosti[(int)zaOptimizirati.Chromosome[a]][(int)zaOptimizirati.Chromosome[b]] + udaljenosti[(int)zaOptimizirati.Chromosome[c]][(int)zaOptimizirati.Chromosome[d]] >
							udaljenosti[(int)zaOptimizirati.Chromosome[a]][(int)zaOptimizirati.Chromosome[c]] + udaljenosti[(int)zaOptimizirati.Chromosome[b]][(int)zaOptimizirati.Chromosome[d]])
						{
							int tn;

							// Reverses the segment from b to c by swapping from both ends inward.
							// tn counts the swaps: for b=2 and c=5, tn = 3/2+1 = 2 swaps.
							tn=c-b;
							if(tn<0) tn+=zaOptimizirati.Chromosome.Count;
							tn = tn/2+1;

							for(int k=0;k<tn;k++)
							{
								Object temp;
								temp=zaOptimizirati.Chromosome[b];
								zaOptimizirati.Chromosome[b]=zaOptimizirati.Chromosome[c];
								zaOptimizirati.Chromosome[c]=temp;

								if(++b>=zaOptimizirati.Chromosome.Count) b=0;
								if(--c<0) c=zaOptimizirati.Chromosome.Count-1;
							}
							zaOptimizirati.DuljinaPuta = izracunajDobrotu(zaOptimizirati.Chromosome);
						}
					}
				}
			}while(staraDuljina>zaOptimizirati.DuljinaPuta);

			return zaOptimizirati;
		}

		/// <summary>
		/// nalazenje najboljeg kromosoma
		/// </summary>
		/// <returns></returns>
		public Kromosom nadjiNajboljeg()
		{
			Kromosom temp = (Kromosom)Populacija[0];
			foreach(Kromosom kro in Populacija)
				if(izracunajDobrotu(temp.Chromosome)>izracunajDobrotu(kro.Chromosome))
					temp = kro;

			return temp;
		}
	
	}
}
