/*
 * Drives the TSPInterface window through reflection as a user would: clicking cities onto the
 * drawing panel or choosing a city file, setting parameters in the modal Parametri dialog, then
 * starting, stopping and resetting a run. A run goes on a separate thread held in
 * pokreniAlgoritam, so the tests pump messages with Pomoc.Cekaj and take buttonStart becoming
 * enabled again as the run's end. ProvjeriStazu then checks the best chromosome against the kord
 * distance matrix and the labels the window shows.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xunit;

namespace TSP.Tests
{
	public class TSPInterfaceTests
	{
		/// <summary>
		/// Twelve scattered, distinct points for runs whose tour is more than trivial.
		/// </summary>
		static readonly Point[] Tocke = {
			new Point(20, 20), new Point(300, 40), new Point(500, 60), new Point(560, 300),
			new Point(480, 500), new Point(250, 480), new Point(40, 450), new Point(150, 250),
			new Point(350, 200), new Point(420, 350), new Point(100, 120), new Point(200, 380) };

		// The window as a user leaves it after clicking the cities and "Ucitaj Udaljenosti".
		static TSPInterface Prozor(Point[] tocke)
		{
			// A control touched from the algorithm's thread then throws, as it may on Windows.
			Control.CheckForIllegalCrossThreadCalls = true;
			TSPInterface prozor = new TSPInterface();
			prozor.Show();
			Panel ploca = Pomoc.Polje<Panel>(prozor, "CrtacaPloca");
			// Each point is sent as a left-button mouse-up on the panel, as a single click would
			// send it.
			foreach (Point p in tocke)
				Pomoc.Zovi(prozor, "CrtacaPloca_MouseUp", ploca, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			Pomoc.Klik(prozor, "ucitajUdaljenosti_Click");
			return prozor;
		}

		static bool Gotov(TSPInterface prozor)
		{
			// The start button being enabled again marks the end of a run; T6 checks that it is
			// disabled while a run goes on.
			return Pomoc.Polje<Button>(prozor, "buttonStart").Enabled;
		}

		// Checks that the best tour holds every city once and that its length is the closed tour's.
		static void ProvjeriStazu(TSPInterface prozor, int brGradova)
		{
			Kromosom najbolji = Pomoc.Polje<Kromosom>(prozor, "najbolji");
			double[][] kord = Pomoc.Polje<double[][]>(prozor, "kord");
			ArrayList staza = najbolji.Chromosome;
			Assert.Equal(brGradova, staza.Count);
			for (int grad = 0; grad < brGradova; grad++)
				Assert.Contains(grad, staza.ToArray());
			double duljina = 0;
			for (int i = 0; i < brGradova; i++)
				duljina += kord[(int)staza[i]][(int)staza[(i + 1) % brGradova]];
			// Compared to six decimal places so that rounding in the summed doubles does not fail
			// the check.
			Assert.Equal(duljina, najbolji.DuljinaPuta, 6);
			// Once the run has ended, the generation label must show the best chromosome's text.
			Assert.Equal(najbolji.ToString(), Pomoc.Polje<Label>(prozor, "labelGen").Text);
			Assert.StartsWith("Vrijeme izvođenja: ", Pomoc.Polje<Label>(prozor, "labelVrijeme").Text);
		}

		[Fact]
		public void T1_GradoviReadsTheProblemFile_AndRefusesOneThatIsNotXml()
		{
			string izlaz = AppDomain.CurrentDomain.BaseDirectory;
			gradovi g = new gradovi(System.IO.Path.Combine(izlaz, "gradovi12.xml"));
			Assert.Equal("12", g.GetValue("info", "brojGradova"));
			Assert.Equal("60 200", g.GetValue("tocke", "t0"));
			Assert.Equal("60 80", g.GetValue("tocke", "t11"));
			Assert.StartsWith("Ne mogu procitati tocke/t12!", Assert.Throws<Exception>(() => g.GetValue("tocke", "t12")).Message);

			Exception ex = Assert.Throws<Exception>(() => new gradovi(System.IO.Path.Combine(izlaz, "TSP.Tests.dll")));
			Assert.StartsWith("Ne mogu otvoriti datoteku!", ex.Message);
		}

		[Fact]
		public void T1_UcitajDrawsTheCitiesOfTheChosenFile_AndDropsOneClickedCity()
		{
			// Queued before Prozor, since a step inside Prozor opens the modal file dialog and
			// blocks until this step accepts the file.
			Pomoc.Dijalozi(Pomoc.Datoteka(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gradovi12.xml")));
			TSPInterface prozor = Prozor(new Point[] { new Point(50, 50) });
			Assert.Equal(12, Pomoc.Polje<int>(prozor, "brGradova"));
			Assert.Equal(12, Pomoc.Polje<ArrayList>(prozor, "tocke").Count);
			// Four path points per city, so 12 cities give 48.
			Assert.Equal(48, Pomoc.Polje<GraphicsPath>(prozor, "mousePath").PointCount);
			// t0 is "60 200" and t11 "60 80".
			Assert.Equal(120, Pomoc.Polje<double[][]>(prozor, "kord")[0][11], 6);
			Assert.True(Pomoc.Polje<Button>(prozor, "buttonParametri").Visible);
			Assert.False(Pomoc.Polje<Button>(prozor, "ucitajUdaljenosti").Enabled);
			prozor.Close();
		}

		[Fact]
		public void T2_ClickedCitiesGiveTheDistances()
		{
			TSPInterface prozor = Prozor(new Point[] { new Point(10, 10), new Point(40, 50), new Point(70, 10) });
			double[][] kord = Pomoc.Polje<double[][]>(prozor, "kord");
			Assert.Equal(3, Pomoc.Polje<int>(prozor, "brGradova"));
			// (10,10) to (40,50) is a 30-40-50 triangle, and so is (70,10) to (40,50); (10,10) to
			// (70,10) is 60 along x.
			Assert.Equal(50, kord[0][1], 6);
			Assert.Equal(50, kord[2][1], 6);
			Assert.Equal(60, kord[0][2], 6);
			Assert.Equal(0, kord[1][1]);
			Assert.True(Pomoc.Polje<Button>(prozor, "buttonParametri").Visible);
			prozor.Close();
		}

		[Fact]
		public void T3_DefaultResetsTheParameters_AndOkCopiesThemAndShowsStart()
		{
			TSPInterface prozor = Prozor(Tocke);
			Parametri parametri = Pomoc.Polje<Parametri>(prozor, "parametri");
			// These are non-default values, so the checks below show that Default overwrote them.
			parametri.VjerojatnostMutacije = 33;
			parametri.VelTurnira = 7;
			parametri.Epsilon = 0.5;

			Pomoc.Dijalozi(delegate (Form forma)
			{
				Pomoc.Klik(forma, "buttonDefault_Click");
				Pomoc.Polje<TextBox>(forma, "textBoxVelicinaPopulacije").Text = "40";
				// Choosing this stop rule is what the check on UvjetZaustavljanja below expects as
				// 1.
				Pomoc.Polje<RadioButton>(forma, "radioButtonNepromjenjeni").Checked = true;
				Pomoc.Polje<TextBox>(forma, "textBoxNepromjenjeni").Text = "7";
				Pomoc.Polje<RadioButton>(forma, "radioButtonTurnirskaSelekcija").Checked = true;
				Pomoc.Polje<NumericUpDown>(forma, "numericUpDownTurnirniSelekcija").Value = 50;
				Pomoc.Polje<RadioButton>(forma, "radioButtonPMX").Checked = true;
				Pomoc.Polje<RadioButton>(forma, "radioButtonGreedySwap").Checked = true;
				Pomoc.Polje<Button>(forma, "buttonOK").PerformClick();
			});
			Pomoc.Klik(prozor, "buttonParametri_Click");

			// 40 and 7 come from the edited boxes; 10, 3 and 0.00005 replace the 33, 7 and 0.5 set
			// above, so Default restored them.
			Assert.Equal(40, parametri.VelPopulacije);
			Assert.Equal(1, parametri.UvjetZaustavljanja);
			Assert.Equal(7, parametri.NepromjenjeniNajbolji);
			Assert.Equal(100, parametri.BrojGeneracija);
			Assert.Equal(1, parametri.VrstaSelekcije);
			Assert.Equal(50, parametri.VjerojatnostKrizanja);
			Assert.Equal(2, parametri.VrstaKrizanja);
			Assert.Equal(1, parametri.VrstaMutacije);
			Assert.Equal(10, parametri.VjerojatnostMutacije);
			Assert.Equal(3, parametri.VelTurnira);
			Assert.Equal(0.00005, parametri.Epsilon);
			// OK with valid values shows Start and disables the parameters button.
			Assert.True(Pomoc.Polje<Button>(prozor, "buttonStart").Visible);
			Assert.False(Pomoc.Polje<Button>(prozor, "buttonParametri").Enabled);
			prozor.Close();
		}

		[Fact]
		public void T3_OkKeepsTheDialogOpenOnANonNumberOrAPopulationTooSmallToBreed()
		{
			TSPInterface prozor = Prozor(Tocke);
			Parametri parametri = Pomoc.Polje<Parametri>(prozor, "parametri");
			// Dijalozi hands each newly topmost modal form to the next step. After a refusal's
			// dialog is closed, the Parametri dialog is topmost again and gets the following step.
			Pomoc.Dijalozi(
				delegate (Form forma)
				{
					Pomoc.Polje<TextBox>(forma, "textBoxVelicinaPopulacije").Text = "sto";
					Pomoc.Polje<Button>(forma, "buttonOK").PerformClick();
				},
				Pomoc.Zatvori,
				delegate (Form forma)
				{
					// With 95 per cent of 20 tours replaced, one parent is left.
					Pomoc.Polje<TextBox>(forma, "textBoxVelicinaPopulacije").Text = "20";
					Pomoc.Polje<NumericUpDown>(forma, "numericUpDownPrirodna").Value = 95;
					Pomoc.Polje<Button>(forma, "buttonOK").PerformClick();
				},
				Pomoc.Zatvori,
				Pomoc.Zatvori);
			Pomoc.Klik(prozor, "buttonParametri_Click");

			// Neither OK was accepted, so population and crossover stay as they were before the
			// dialog.
			Assert.Equal(100, parametri.VelPopulacije);
			Assert.Equal(30, parametri.VjerojatnostKrizanja);
			Assert.False(Pomoc.Polje<Button>(prozor, "buttonStart").Visible);
			prozor.Close();
		}

		// T4 (natural selection) and T5 (tournament): every crossover and every mutation, with
		// both stopping rules.
		[Theory]
		[InlineData(0, 0, 0, 0, 3)]
		[InlineData(0, 1, 1, 0, 3)]
		[InlineData(0, 2, 2, 1, 3)]
		[InlineData(1, 0, 2, 0, 3)]
		[InlineData(1, 2, 0, 1, 7)]
		public void T4_T5_StartEndsWithTheBestTourShownAndDrawn(short selekcija, short krizanje, short mutacija, short uvjet, short turnir)
		{
			TSPInterface prozor = Prozor(Tocke);
			Parametri parametri = Pomoc.Polje<Parametri>(prozor, "parametri");
			parametri.VrstaSelekcije = selekcija;
			parametri.VrstaKrizanja = krizanje;
			parametri.VrstaMutacije = mutacija;
			parametri.UvjetZaustavljanja = uvjet;
			parametri.BrojGeneracija = 50;
			parametri.VelTurnira = turnir;
			// Set when the panel repaints with crtajStazu on before the run ends, which shows that
			// the tour is drawn while the run goes on.
			bool nacrtanaUToku = false;
			Pomoc.Polje<Panel>(prozor, "CrtacaPloca").Paint += delegate
			{
				nacrtanaUToku |= !Gotov(prozor) && Pomoc.Polje<bool>(prozor, "crtajStazu");
			};

			Pomoc.Klik(prozor, "buttonStart_Click");
			// Pumps messages for up to 120 seconds while waiting for the run to end.
			Assert.True(Pomoc.Cekaj(() => Gotov(prozor), 120));
			// One more pump, so that updates the run queued for the window just before it ended
			// are handled before the checks.
			Pomoc.Cekaj(() => false, 0);

			ProvjeriStazu(prozor, Tocke.Length);
			Assert.True(nacrtanaUToku);
			Assert.True(Pomoc.Polje<bool>(prozor, "crtajStazu"));
			Assert.True(Pomoc.Polje<Button>(prozor, "buttonParametri").Enabled);
			prozor.Close();
		}

		[Fact]
		public void T4_StartWithPmxEndsOnThreeCitiesEveryTime()
		{
			// Three cities, the smallest tour PMX gets in these tests.
			TSPInterface prozor = Prozor(new Point[] { new Point(10, 10), new Point(40, 50), new Point(70, 10) });
			Parametri parametri = Pomoc.Polje<Parametri>(prozor, "parametri");
			parametri.VrstaKrizanja = 2;
			parametri.VrstaMutacije = 0;
			parametri.BrojGeneracija = 5;
			// Twelve starts on the same window: each must end with a valid tour, starting from the
			// state the previous run left.
			for (int i = 0; i < 12; i++)
			{
				Pomoc.Klik(prozor, "buttonStart_Click");
				Assert.True(Pomoc.Cekaj(() => Gotov(prozor), 20));
				ProvjeriStazu(prozor, 3);
			}
			prozor.Close();
		}

		[Fact]
		public void T6_StopEndsTheRunAndShowsTheBestTourSoFar()
		{
			TSPInterface prozor = Prozor(Tocke);
			Parametri parametri = Pomoc.Polje<Parametri>(prozor, "parametri");
			parametri.VrstaMutacije = 0;
			// So many generations that the run can't end within the one-second wait before Stop.
			parametri.BrojGeneracija = 100000000;
			for (int i = 0; i < 3; i++)
			{
				Pomoc.Klik(prozor, "buttonStart_Click");
				Pomoc.Cekaj(() => false, 1);
				Assert.False(Gotov(prozor));
				Pomoc.Klik(prozor, "buttonStani_Click");
				Assert.True(Pomoc.Cekaj(() => Gotov(prozor), 30));
				Pomoc.Cekaj(() => false, 0);
				// The thread itself must have exited, not just the buttons been reset.
				Assert.True(Pomoc.Polje<System.Threading.Thread>(prozor, "pokreniAlgoritam").Join(5000));
				ProvjeriStazu(prozor, Tocke.Length);
				Assert.True(Pomoc.Polje<bool>(prozor, "crtajStazu"));
			}
			// A short run after the stopped ones must still end on its own with a valid tour.
			parametri.BrojGeneracija = 10;
			Pomoc.Klik(prozor, "buttonStart_Click");
			Assert.True(Pomoc.Cekaj(() => Gotov(prozor), 60));
			ProvjeriStazu(prozor, Tocke.Length);
			prozor.Close();
		}

		[Fact]
		public void T7_ResetBringsTheWindowBackToHowItOpened()
		{
			TSPInterface prozor = Prozor(Tocke);
			// Five generations, so the run that Reset follows ends quickly.
			Pomoc.Polje<Parametri>(prozor, "parametri").BrojGeneracija = 5;
			Pomoc.Klik(prozor, "buttonStart_Click");
			Assert.True(Pomoc.Cekaj(() => Gotov(prozor), 60));

			// Reset after a finished run must clear the points, the path and the drawn tour, and
			// bring back the controls as the window opened.
			Pomoc.Klik(prozor, "buttonReset_Click");
			Assert.Empty(Pomoc.Polje<ArrayList>(prozor, "tocke"));
			Assert.Equal(0, Pomoc.Polje<GraphicsPath>(prozor, "mousePath").PointCount);
			Assert.False(Pomoc.Polje<bool>(prozor, "crtajStazu"));
			Assert.True(Pomoc.Polje<Button>(prozor, "ucitajUdaljenosti").Enabled);
			Assert.True(Pomoc.Polje<Panel>(prozor, "CrtacaPloca").Enabled);
			Assert.False(Pomoc.Polje<Button>(prozor, "buttonParametri").Visible);
			Assert.False(Pomoc.Polje<Button>(prozor, "buttonStart").Visible);
			Assert.False(Pomoc.Polje<Button>(prozor, "buttonStani").Visible);
			Assert.False(Pomoc.Polje<Label>(prozor, "labelGen").Visible);
			Assert.Equal("", Pomoc.Polje<Label>(prozor, "labelVrijeme").Text);
			prozor.Close();
		}
	}
}
