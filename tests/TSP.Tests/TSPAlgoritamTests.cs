/*
 * Drives the TSPAlgoritam window through reflection: it reads parametri.xml on start, loads a city
 * file through its open dialog, and runs batches with Kreni that write rezultat-*.xml and
 * status.xml into the working folder. Prozor fills the city count and the Euclidean distance
 * matrix directly, so Kreni runs without a dialog. An interrupted batch is staged by writing
 * status.xml before the window is made.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using tsp;
using Xunit;

namespace TSP.Tests
{
	/// <summary>
	/// Each test runs TSPAlgoritam in a new working folder that holds the shipped parametri.xml.
	/// </summary>
	public class TSPAlgoritamTests : IDisposable
	{
		readonly string izlaz = AppDomain.CurrentDomain.BaseDirectory;
		readonly string prije = Directory.GetCurrentDirectory();
		/// <summary>
		/// Each test gets a fresh random folder, because Kreni leaves status.xml and result files
		/// in the current directory, and a leftover status.xml changes where a batch begins.
		/// </summary>
		readonly string mapa = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public TSPAlgoritamTests()
		{
			Directory.CreateDirectory(mapa);
			File.Copy(Path.Combine(izlaz, "parametri.xml"), Path.Combine(mapa, "parametri.xml"));
			// The current directory is process-wide, so this relies on the assembly's disabled
			// test parallelization.
			Directory.SetCurrentDirectory(mapa);
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(prije);
			Directory.Delete(mapa, true);
		}

		// The cities of the sample, as "Učitaj" leaves them for "Kreni".
		TSPAlgoritam Prozor()
		{
			TSPAlgoritam prozor = new TSPAlgoritam();
			tsp.gradovi g = new tsp.gradovi(Path.Combine(izlaz, "gradovi12.xml"));
			int n = int.Parse(g.GetValue("info", "brojGradova"));
			double[][] udaljenosti = new double[n][];
			for (int i = 0; i < n; i++)
			{
				udaljenosti[i] = new double[n];
				string[] a = g.GetValue("tocke", "t" + i).Split(' ');
				for (int j = 0; j < n; j++)
				{
					string[] b = g.GetValue("tocke", "t" + j).Split(' ');
					// Each point is stored as "x y"; t0 "60 200" and t11 "60 80" give a distance
					// of 120.
					udaljenosti[i][j] = Math.Sqrt(Math.Pow(double.Parse(a[0]) - double.Parse(b[0]), 2) + Math.Pow(double.Parse(a[1]) - double.Parse(b[1]), 2));
				}
			}
			Pomoc.Postavi(prozor, "brGradova", n);
			Pomoc.Postavi(prozor, "udaljenosti", udaljenosti);
			return prozor;
		}

		static string Tekst(TSPAlgoritam prozor, string ime)
		{
			return Pomoc.Polje<TextBox>(prozor, ime).Text;
		}

		static XmlElement Xml(string datoteka)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(datoteka);
			return doc.DocumentElement;
		}

		static void ProvjeriRezultat(string bI, string vP, string vM)
		{
			// The file name joins the three parameter values, for example
			// rezultat-2000-50-5pp.xml.
			XmlElement rezultat = Xml("rezultat-" + bI + "-" + vP + "-" + vM + ".xml");
			Assert.Equal(bI, rezultat["bI"].InnerText);
			Assert.Equal(vP, rezultat["vP"].InnerText);
			Assert.Equal(vM, rezultat["vM"].InnerText);
			// Ten children: bI, vP and vM, plus najbolji0 to najbolji6, one for each run.
			Assert.Equal(10, rezultat.ChildNodes.Count);
			for (int i = 0; i < 7; i++)
				Assert.True(Convert.ToDouble(rezultat["najbolji" + i].InnerText) > 0);
		}

		[Fact]
		public void B1_StartReadsParametriAndShowsTheFirstCombination()
		{
			TSPAlgoritam prozor = new TSPAlgoritam();
			// These values come from the copied parametri.xml.
			Assert.Equal("2000", Tekst(prozor, "textBoxBrojIter"));
			Assert.Equal("20", Tekst(prozor, "textBoxVelPop"));
			Assert.Equal("5p", Tekst(prozor, "textBoxVjerMut"));
			Assert.Equal("Parametri učitani!", Pomoc.Polje<ListBox>(prozor, "listBoxStatistika").Items[0]);
		}

		[Fact]
		public void B2_GradoviReadsTheProblemFile_AndRefusesOneThatIsNotXml()
		{
			tsp.gradovi g = new tsp.gradovi(Path.Combine(izlaz, "gradovi12.xml"));
			Assert.Equal("12", g.GetValue("info", "brojGradova"));
			Assert.Equal("60 200", g.GetValue("tocke", "t0"));
			Assert.Equal("60 80", g.GetValue("tocke", "t11"));
			// Assert.Throws needs the exact type, so both failures must be a plain Exception, not
			// a subclass.
			Assert.StartsWith("Ne mogu procitati tocke/t12!", Assert.Throws<Exception>(() => g.GetValue("tocke", "t12")).Message);

			Exception ex = Assert.Throws<Exception>(() => new tsp.gradovi(Path.Combine(izlaz, "TSP.Tests.dll")));
			Assert.StartsWith("Ne mogu otvoriti datoteku!", ex.Message);
		}

		[Fact]
		public void B2_UcitajListsTheCitiesAndShowsKreni_AndAFileWithAMissingCityIsShown()
		{
			TSPAlgoritam prozor = new TSPAlgoritam();
			prozor.Show();
			ListBox lista = Pomoc.Polje<ListBox>(prozor, "listBoxStatistika");
			Button kreni = Pomoc.Polje<Button>(prozor, "buttonKreni");
			// The dialog step is queued before the click, because the click's handler blocks in
			// the modal open-file dialog until the step accepts it.
			Pomoc.Dijalozi(Pomoc.Datoteka(Path.Combine(izlaz, "gradovi12.xml")));
			Pomoc.Klik(prozor, "buttonUcitaj_Click");
			Assert.Equal(new System.Drawing.PointF(60, 200), lista.Items[lista.Items.Count - 12]);
			Assert.Equal(new System.Drawing.PointF(60, 80), lista.Items[lista.Items.Count - 1]);
			Assert.True(kreni.Visible);

			// Declares four cities but lists only t0 to t2.
			File.WriteAllText("los.xml", "<problem><info><brojGradova>4</brojGradova></info>"
				+ "<tocke><t0>0 0</t0><t1>30 40</t1><t2>60 0</t2></tocke></problem>");
			// The second step closes the dialog that appears after this file is chosen, and Kreni
			// then stays hidden.
			Pomoc.Dijalozi(Pomoc.Datoteka(Path.GetFullPath("los.xml")), Pomoc.Zatvori);
			Pomoc.Klik(prozor, "buttonUcitaj_Click");
			Assert.False(kreni.Visible);
			prozor.Close();
		}

		[Fact]
		public void B3_KreniRunsSevenRunsOfEveryCombination()
		{
			Pomoc.Klik(Prozor(), "buttonKreni_Click");

			ProvjeriRezultat("2000", "20", "5p");
			ProvjeriRezultat("2000", "20", "5pp");
			ProvjeriRezultat("2000", "50", "5p");
			ProvjeriRezultat("2000", "50", "5pp");
			// status.xml ends on the last combination and its seventh run, runNo6.
			XmlElement status = Xml("status.xml");
			Assert.Equal("50", status["vP"].InnerText);
			Assert.Equal("5pp", status["vM"].InnerText);
			Assert.NotNull(status["runNo6"]);
		}

		[Fact]
		public void B4_AnInterruptedBatchGoesOnFromTheNextRun()
		{
			// Runs 0 to 2 of 2000/50/5p are recorded as done, so the batch must resume at run 3 of
			// that combination.
			File.WriteAllText("status.xml", "<status><bI>2000</bI><vP>50</vP><vM>5p</vM>"
				+ "<runNo0>700</runNo0><runNo1>650</runNo1><runNo2>600</runNo2></status>");
			TSPAlgoritam prozor = Prozor();
			// The window reads status.xml when it is made and shows the saved combination in place
			// of the first one from B1.
			Assert.Equal("2000", Tekst(prozor, "textBoxBrojIter"));
			Assert.Equal("50", Tekst(prozor, "textBoxVelPop"));
			Assert.Equal("5p", Tekst(prozor, "textBoxVjerMut"));

			Pomoc.Klik(prozor, "buttonKreni_Click");

			Assert.False(File.Exists("rezultat-2000-20-5p.xml"));
			ProvjeriRezultat("2000", "50", "5p");
			ProvjeriRezultat("2000", "50", "5pp");
			XmlElement rezultat = Xml("rezultat-2000-50-5p.xml");
			Assert.Equal("700", rezultat["najbolji0"].InnerText);
			Assert.Equal("650", rezultat["najbolji1"].InnerText);
			Assert.Equal("600", rezultat["najbolji2"].InnerText);
		}

		[Fact]
		public void MutationRateOfZeroNeverMutates()
		{
			TSPAlgoritam prozor = Prozor();
			ArrayList staza = new ArrayList();
			for (int i = 0; i < 12; i++)
				staza.Add(i);
			foreach (string vM in new string[] { "0p", "0pp" })
			{
				tsp.Kromosom kromosom = new tsp.Kromosom(staza, 0);
				for (int k = 0; k < 1000; k++)
					Pomoc.Zovi(prozor, "jednostavnaMutacija", kromosom, vM);
				Assert.Equal(staza.ToArray(), kromosom.Chromosome.ToArray());
			}
		}
	}
}
