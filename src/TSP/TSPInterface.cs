/*
 * A Windows Forms window that lets the user place cities, either by clicking on a drawing panel or
 * by loading them from a file. It builds a symmetric matrix of straight-line distances between the
 * cities, takes genetic algorithm parameters from a dialog, and runs the chosen variant on a
 * low-priority background thread. The buttons lead through the steps in order: load distances, set
 * parameters, start, stop and reset. The worker thread and the window thread share najbolji,
 * crtajStazu and zaustavi, and the worker reaches the controls only through Invoke. Each city is
 * one 5x5 rectangle in mousePath, so the best tour is drawn from PathPoints taken four points per
 * city.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;

namespace TSP
{
	public class TSPInterface : System.Windows.Forms.Form
	{
		#region VARIJABLE

		private System.Windows.Forms.Button buttonParametri;
		private System.Windows.Forms.Button buttonStani;

		/// <summary>
		/// Created anew at each start; krizaj and mutiraj call its operators, so they work only
		/// after algoritamStart has built it.
		/// </summary>
		private Algoritam TSPAlg;

		/// <summary>
		/// A rectangle adds four points to a GraphicsPath, so city n begins at PathPoints[n*4] and
		/// PointCount/4 gives the number of cities.
		/// </summary>
		private GraphicsPath mousePath;
		private System.Windows.Forms.Button ucitajUdaljenosti;		
		
		//dvodimenzionalno polje udaljenosti
		//za svaki par gradova
		private double[][]kord;

		//broj gradova za obilazak
		private int brGradova;

		//parametri genetskog algoritma
		private Parametri parametri;

		//najbolji kromosom
		private Kromosom najbolji;

		private Thread pokreniAlgoritam;

		//vrijeme izvodjenja algoritma
		private DateTime start, stop;
		private TimeSpan interval;

		/// <summary>
		/// Holds Point values for clicked cities and PointF values for loaded ones, and each branch
		/// of ucitajUdaljenosti casts to its own kind.
		/// </summary>
		private ArrayList tocke;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Panel CrtacaPloca;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Label labelGen;

		//kada je true crta se najbolja staza
		private Boolean crtajStazu = false;

		//STOP ga postavlja na true, a algoritam tada staje na kraju generacije
		private Boolean zaustavi = false;
		private System.Windows.Forms.Label labelVrijeme;

		#endregion

		#region FORM_SETUP

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The path, the parameters and the point list are created once here, and reset later
		/// empties them rather than replacing them.
		/// </summary>
		public TSPInterface()
		{
			InitializeComponent();
			mousePath = new GraphicsPath();
			parametri = new Parametri();
			tocke = new ArrayList();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion		

		//***************************************************************
		//IZGLED FORME

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonParametri = new System.Windows.Forms.Button();
			this.buttonStani = new System.Windows.Forms.Button();
			this.ucitajUdaljenosti = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.CrtacaPloca = new System.Windows.Forms.Panel();
			this.labelGen = new System.Windows.Forms.Label();
			this.labelVrijeme = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonStart
			// 
			this.buttonStart.BackColor = System.Drawing.Color.Cornsilk;
			this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStart.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.buttonStart.ForeColor = System.Drawing.Color.DodgerBlue;
			this.buttonStart.Location = new System.Drawing.Point(16, 128);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(104, 32);
			this.buttonStart.TabIndex = 2;
			this.buttonStart.Text = "S T A R T";
			this.buttonStart.Visible = false;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// buttonParametri
			// 
			this.buttonParametri.BackColor = System.Drawing.Color.Cornsilk;
			this.buttonParametri.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonParametri.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.buttonParametri.ForeColor = System.Drawing.Color.Red;
			this.buttonParametri.Location = new System.Drawing.Point(16, 72);
			this.buttonParametri.Name = "buttonParametri";
			this.buttonParametri.Size = new System.Drawing.Size(104, 40);
			this.buttonParametri.TabIndex = 3;
			this.buttonParametri.Text = "Postavi Parametre";
			this.buttonParametri.Visible = false;
			this.buttonParametri.Click += new System.EventHandler(this.buttonParametri_Click);
			// 
			// buttonStani
			// 
			this.buttonStani.BackColor = System.Drawing.Color.Cornsilk;
			this.buttonStani.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStani.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.buttonStani.ForeColor = System.Drawing.Color.Red;
			this.buttonStani.Location = new System.Drawing.Point(16, 264);
			this.buttonStani.Name = "buttonStani";
			this.buttonStani.Size = new System.Drawing.Size(104, 32);
			this.buttonStani.TabIndex = 4;
			this.buttonStani.Text = "S T O P";
			this.buttonStani.Visible = false;
			this.buttonStani.Click += new System.EventHandler(this.buttonStani_Click);
			// 
			// ucitajUdaljenosti
			// 
			this.ucitajUdaljenosti.BackColor = System.Drawing.Color.Cornsilk;
			this.ucitajUdaljenosti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ucitajUdaljenosti.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ucitajUdaljenosti.ForeColor = System.Drawing.Color.Red;
			this.ucitajUdaljenosti.Location = new System.Drawing.Point(16, 16);
			this.ucitajUdaljenosti.Name = "ucitajUdaljenosti";
			this.ucitajUdaljenosti.Size = new System.Drawing.Size(104, 40);
			this.ucitajUdaljenosti.TabIndex = 5;
			this.ucitajUdaljenosti.Text = "Ucitaj Udaljenosti";
			this.ucitajUdaljenosti.Click += new System.EventHandler(this.ucitajUdaljenosti_Click);
			// 
			// buttonReset
			// 
			this.buttonReset.BackColor = System.Drawing.Color.Cornsilk;
			this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonReset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.buttonReset.ForeColor = System.Drawing.Color.Red;
			this.buttonReset.Location = new System.Drawing.Point(624, 560);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(104, 32);
			this.buttonReset.TabIndex = 6;
			this.buttonReset.Text = "RESET";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// CrtacaPloca
			// 
			this.CrtacaPloca.BackColor = System.Drawing.Color.Silver;
			this.CrtacaPloca.Location = new System.Drawing.Point(144, 16);
			this.CrtacaPloca.Name = "CrtacaPloca";
			this.CrtacaPloca.Size = new System.Drawing.Size(592, 528);
			this.CrtacaPloca.TabIndex = 1;
			this.CrtacaPloca.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CrtacaPloca_MouseUp);
			this.CrtacaPloca.Paint += new System.Windows.Forms.PaintEventHandler(this.CrtacaPloca_Paint);
			// 
			// labelGen
			// 
			this.labelGen.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labelGen.Location = new System.Drawing.Point(16, 552);
			this.labelGen.Name = "labelGen";
			this.labelGen.Size = new System.Drawing.Size(600, 40);
			this.labelGen.TabIndex = 12;
			this.labelGen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelGen.Visible = false;
			// 
			// labelVrijeme
			// 
			this.labelVrijeme.Location = new System.Drawing.Point(16, 600);
			this.labelVrijeme.Name = "labelVrijeme";
			this.labelVrijeme.Size = new System.Drawing.Size(336, 23);
			this.labelVrijeme.TabIndex = 18;
			this.labelVrijeme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TSPInterface
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(754, 632);
			this.Controls.Add(this.labelVrijeme);
			this.Controls.Add(this.labelGen);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.ucitajUdaljenosti);
			this.Controls.Add(this.CrtacaPloca);
			this.Controls.Add(this.buttonParametri);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.buttonStani);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "TSPInterface";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TSP";
			this.Closed += new System.EventHandler(this.TSPInterface_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms and its common dialogs need a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new TSPInterface());
		}
		
		/// <summary>
		/// The worker is a background thread, so it does not keep the process alive once the window
		/// closes; Start and Reset stay disabled until the worker's final Invoke enables them
		/// again.
		/// </summary>
		private void buttonStart_Click(object sender, System.EventArgs e)
		{			
			labelGen.Text = "";
			labelVrijeme.Text = "";
			crtajStazu = false;
			

			//pokretanje genetskog algoritma u zasebnom threadu
			zaustavi = false;
			pokreniAlgoritam = new Thread(new ThreadStart(this.algoritamStart));
			pokreniAlgoritam.IsBackground = true;
			pokreniAlgoritam.Priority = ThreadPriority.Lowest;
			pokreniAlgoritam.Name = "TSP Algoritam";
			pokreniAlgoritam.Start();
			
			//cekaj da se stisne stop
			buttonStani.Visible = true;
			buttonStart.Enabled = false;
			buttonReset.Enabled = false;
			this.Refresh();
		}

		//main genetski algoritam
		private void algoritamStart()
		{
			start = System.DateTime.Now;
			int generacija = 0;
			Random rnd = new Random();

			//GENERACIONI NAČIN
			//********************************
			if (parametri.VrstaSelekcije == 0)
			{
				// Generational variant: each generation selects survivors into SortPop, rebuilds
				// the population from their children, and then adds the survivors back.
				TSPAlg = new Algoritam(parametri.VelPopulacije, brGradova, parametri.VjerojatnostKrizanja, parametri.Epsilon, kord);
				najbolji = TSPAlg.nadjiNajboljeg();

				//pokaži najkraću stazu u inicijalnoj populaciji
				crtajStazu = true;
				// Refresh runs on the window thread and paints at once while crtajStazu is still
				// true, and the flag is cleared only after Invoke returns.
				Invoke(new MethodInvoker(CrtacaPloca.Refresh));
				crtajStazu = false;

				//random potocka za subtourcrossover
				int t1 = rnd.Next(brGradova - 1);
				int t2 = rnd.Next(t1 + 1, brGradova);
				
				while (true)
				{
					//ispisi broj generacije i pokaži najkraću stazu u generaciji
					ispisiGeneraciju(generacija);
					crtajStazu = false;

					//prirodna selekcija populacije
					TSPAlg.PrirodnaSelekcija();

					//broj krizanja
					int brKrizanja = parametri.VelPopulacije * parametri.VjerojatnostKrizanja / 100;
					
					//prazni populaciju
					TSPAlg.Populacija.Clear();
					
					for (int j = 0; j < brKrizanja; j++)
					{
						// Needs at least two candidate parents for the do-while to find two
						// different indices.
						int rod1 = rnd.Next(parametri.VelPopulacije - brKrizanja);
						int rod2;
						do
						{
							rod2 = rnd.Next(parametri.VelPopulacije - brKrizanja);
						} while (rod1 == rod2);
						
						Kromosom dijete = krizaj((Kromosom)TSPAlg.SortPop[rod1], (Kromosom)TSPAlg.SortPop[rod2], parametri.VrstaKrizanja, t1, t2);
						TSPAlg.Populacija.Add(dijete);
					}
					
					//obavi mutaciju
					//broj mutacija
					brKrizanja = TSPAlg.Populacija.Count * parametri.VjerojatnostMutacije / 100;
					ArrayList indexi = new ArrayList();
					for (int k = 0; k < brKrizanja; k++)
					{
						int d;
						do
						{
							d = rnd.Next(TSPAlg.Populacija.Count);
						} while (indexi.IndexOf(d) != -1);
						indexi.Add(d);
						TSPAlg.Populacija[d] = mutiraj((Kromosom)TSPAlg.Populacija[d], parametri.VrstaMutacije);
					}
					
					//dodaj parove roditelja u novu populaciju
					foreach (object k in TSPAlg.SortPop)
						TSPAlg.Populacija.Add(k);

					//nadji najboljeg u novoj populaciji
					Kromosom LocalBest = TSPAlg.nadjiNajboljeg();

					//spremi najboljeg
					if (najbolji.DuljinaPuta > LocalBest.DuljinaPuta)
					{
						najbolji.DuljinaPuta = LocalBest.DuljinaPuta;
						najbolji.Chromosome.Clear();
						foreach (object b in LocalBest.Chromosome)
							najbolji.Chromosome.Add(b);
						crtajStazu = true;
					}

					//da li stati
					if (zaustavi)
						break;
					// Condition 0 stops after BrojGeneracija generations. Under condition 1,
					// generacija counts the generations since the last improvement and goes back
					// to 0 whenever one occurs, so the run ends after NepromjenjeniNajbolji
					// generations without a shorter path.
					if (parametri.UvjetZaustavljanja == 0)
					{
						if (parametri.BrojGeneracija == generacija)
							break;
					}
					else if (parametri.UvjetZaustavljanja == 1)
					{
						if (parametri.NepromjenjeniNajbolji == generacija)
							break;
						if (crtajStazu)
							generacija = 0;
					}

					//povecaj broj generacije
					generacija++;
					// SortPop is emptied here so that the next PrirodnaSelekcija fills it afresh.
					TSPAlg.SortPop.Clear();
				}
				
				crtajStazu = false;
			}
			

			//EGZISTENCIJALNI NAČIN
			//********************************
			else if (parametri.VrstaSelekcije == 1)
			{
				//inicijalizacija populacije
				TSPAlg = new Algoritam(parametri.VelPopulacije, brGradova, kord);
				najbolji = TSPAlg.nadjiNajboljeg();

				//pokaži najkraću stazu u inicijalnoj populaciji
				crtajStazu = true;
				Invoke(new MethodInvoker(CrtacaPloca.Refresh));
				crtajStazu = false;

				//random potocka za subtour_crossover
				int t1 = rnd.Next(brGradova - 1);
				int t2 = rnd.Next(t1 + 1, brGradova);

				while (true)
				{
					//ispisi broj generacije i pokaži najkraću stazu u generaciji
					ispisiGeneraciju(generacija);
					crtajStazu = false;

					//operatori genetskog algoritma
					ArrayList RodoviDjeca = new ArrayList();
					ArrayList Mutanti = new ArrayList();

					//broj turnira u generaciji
					int brTurnira = Convert.ToInt32(parametri.VelPopulacije * parametri.VjerojatnostKrizanja / 100);
					
					//broj mutanata u generaciji
					for (int i = 0; i < brTurnira * parametri.VjerojatnostMutacije / 100; i++)
						Mutanti.Add(rnd.Next(brTurnira));	

					//organizacija turnira
					for (int i = 0; i < brTurnira; i++)
					{
						// Starts from the shortest chromosome, so only a competitor with a
						// strictly longer path takes its place.
						Kromosom najlosiji = TSPAlg.nadjiNajboljeg();
						for (int j = 0; j < parametri.VelTurnira; j++)
						{
							// A chromosome already in the tournament is redrawn by stepping j
							// back, which needs VelTurnira not to exceed the population size.
							int kand = rnd.Next(parametri.VelPopulacije);
							if (RodoviDjeca.Contains(TSPAlg.Populacija[kand]))
								j--;
							else
							{
								RodoviDjeca.Add(TSPAlg.Populacija[kand]);
								// After each add the list holds j + 1 entries, so RodoviDjeca[j]
								// is the competitor that was just added.
								if (((Kromosom)RodoviDjeca[j]).DuljinaPuta > najlosiji.DuljinaPuta)
									najlosiji = (Kromosom)RodoviDjeca[j];
							}
						}
						// Removing the longest competitor leaves VelTurnira - 1 candidates, and
						// the two distinct parents below need at least two of them.
						RodoviDjeca.Remove(najlosiji);
						TSPAlg.Populacija.Remove(najlosiji);

						// The child is stored in najlosiji and takes the removed chromosome's
						// place in the population.
						int rod1 = rnd.Next(RodoviDjeca.Count);
						int rod2;
						do
						{
							rod2 = rnd.Next(RodoviDjeca.Count);
						} while (rod1 == rod2);
						
						//krizanje
						najlosiji = krizaj((Kromosom)RodoviDjeca[rod1], (Kromosom)RodoviDjeca[rod2], parametri.VrstaKrizanja, t1, t2);

						//mutacije
						if (Mutanti.Contains(i))
							TSPAlg.Populacija.Add(mutiraj(najlosiji, parametri.VrstaMutacije));
						else
							TSPAlg.Populacija.Add(najlosiji);

						// The list is emptied so that the next tournament starts with no
						// competitors.
						RodoviDjeca.Clear();
					}
					
					//nadji najboljeg u novoj populaciji
					Kromosom LocalBest = TSPAlg.nadjiNajboljeg();

					//spremi najboljeg
					if (najbolji.DuljinaPuta > LocalBest.DuljinaPuta)
					{
						najbolji.DuljinaPuta = LocalBest.DuljinaPuta;
						najbolji.Chromosome.Clear();
						foreach (object b in LocalBest.Chromosome)
							najbolji.Chromosome.Add(b);
						crtajStazu = true;
					}

					//da li stati
					if (zaustavi)
						break;
					if (parametri.UvjetZaustavljanja == 0)
					{
						if (parametri.BrojGeneracija == generacija)
							break;
					}
					else if (parametri.UvjetZaustavljanja == 1)
					{
						if (parametri.NepromjenjeniNajbolji == generacija)
							break;
						if (crtajStazu)
							generacija = 0;
					}

					//povecaj broj generacije
					generacija++;
				}
				
				crtajStazu = false;

			}
			// The controls belong to the window's thread, so the result is shown through it.
			Invoke(new MethodInvoker(delegate
			{
				// Runs on the window thread after either loop ends, whether by STOP or by the stop
				// condition.
				labelGen.Text = najbolji.ToString();
				stop = System.DateTime.Now;
				interval = stop - start;
				labelVrijeme.Text = "Vrijeme izvođenja: " + interval.ToString();

				buttonStani.Visible = false;
				buttonStart.Enabled = true;
				buttonParametri.Enabled = true;
				buttonReset.Enabled = true;
				// Leaving crtajStazu true keeps the final tour on the panel through every later
				// repaint until reset.
				crtajStazu = true;
				CrtacaPloca.Invalidate();
			}));
		}

		//ispis generacije iz threada algoritma, kroz thread prozora; Refresh crta ploču odmah, dok je
		//crtajStazu još true
		private void ispisiGeneraciju(int generacija)
		{
			// Invoke blocks the worker until the label has been set, so the worker clears
			// crtajStazu only after the panel has been drawn.
			Invoke(new MethodInvoker(delegate
			{
				labelGen.Text = "Generacija/Nepromjenjeni: " + generacija.ToString() + ", Najkraca staza: " + najbolji.DuljinaPuta.ToString();
				if (crtajStazu) CrtacaPloca.Refresh();
			}));
		}

//**************************************************************************
		private void buttonStani_Click(object sender, System.EventArgs e)
		{
			//zaustavi thread: on završava generaciju i prikazuje najkraću stazu do postignute generacije
			zaustavi = true;
		}

		/// <summary>
		/// The tour is drawn as a closed loop from the top-left corner of each city's rectangle;
		/// with 4 cities, the last edge runs from Chromosome[3] back to Chromosome[0] because of
		/// the modulo.
		/// </summary>
		private void CrtacaPloca_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Brush re = new SolidBrush(Color.Tomato);
			e.Graphics.FillPath(re, mousePath);
			re.Dispose();

			if (crtajStazu)
			{
				Pen redPen = new Pen(Color.DarkBlue, 2);
				for (int i=0; i < brGradova; i++)				
					e.Graphics.DrawLine(redPen, mousePath.PathPoints[(int)najbolji.Chromosome[i]*4], mousePath.PathPoints[(int)najbolji.Chromosome[(i+1)%brGradova]*4]);
				redPen.Dispose();
			}
		}

		/// <summary>
		/// Each click adds a point to tocke and a rectangle to mousePath, which keeps the two lists
		/// in step, city by city.
		/// </summary>
		private void CrtacaPloca_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			tocke.Add(p);
			Rectangle pravokutnik = new Rectangle(e.X,e.Y,5,5);
			mousePath.AddRectangle(pravokutnik);			
			CrtacaPloca.Invalidate();
		}

		private void ucitajUdaljenosti_Click(object sender, System.EventArgs e)
		{		
			// Fewer than 5 path points means at most one clicked city, so cities are loaded from a
			// file; otherwise the clicked cities are used.
			if(mousePath.PointCount < 5)
			{
				CrtacaPloca.Enabled = false;
				labelGen.Visible = true;
				OpenFileDialog ofd = new OpenFileDialog();
				if (ofd.ShowDialog(this) == DialogResult.OK)
				{
					string fajl = ofd.FileName;
					gradovi g;
					try
					{
						g = new gradovi(fajl);
						
						// A single clicked city is dropped, so that city n of the file is
						// tocke[n] and PathPoints[n*4].
						tocke.Clear();
						mousePath.Reset();
						// The file must give the count under section info, key brojGradova, and
						// each city under section tocke, keys t0 to tN-1, as "x y" separated by
						// one space.
						brGradova = int.Parse(g.GetValue("info","brojGradova"));
						string[] cor = g.GetValue("tocke","t0").Split(' ');
						PointF p = new PointF((float)Double.Parse(cor[0]), (float)Double.Parse(cor[1]));
						tocke.Add(p);

						//postavi lijevi/desni gornji kut
						PointF minkord = new PointF(p.X, p.Y);
						PointF maxkord = new PointF(p.X, p.Y);

						for (int i=1; i < brGradova; i++)
						{
							cor = g.GetValue("tocke","t" + i.ToString()).Split(' ');
							p.X = (float)Double.Parse(cor[0]);
							p.Y = (float)Double.Parse(cor[1]);
							tocke.Add(p);
							if (minkord.X > p.X)
								minkord.X = p.X;
							if (minkord.Y > p.Y)
								minkord.Y = p.Y;
							if (maxkord.X < p.X)
								maxkord.X = p.X;
							if (maxkord.Y < p.Y)
								maxkord.Y = p.Y;
						}
													
						//formirati kvadratno polje za udaljenosti
						kord = new double[brGradova][];
						for (int i = 0; i < brGradova; i++)
							kord[i] = new double[brGradova];
						
						//racunanje weighta svaka tocka sa svakom i pridruzivanje u kord polje
						for (int i = 0; i < brGradova-1; i++)
						{
							PointF t = (PointF)tocke[i];
							for (int j = i+1; j < brGradova; j++)
							{
								PointF d = (PointF)tocke[j];
								double w = Math.Sqrt(Math.Pow(t.X - d.X, 2) +
									Math.Pow(t.Y - d.Y, 2));
								kord[i][j] = kord[j][i] = w;
							}
							kord[i][i] = 0;
						}

						// Shifts every city so that the smallest X becomes 0; each boxed value is
						// replaced by removing it and inserting the new one at the same index.
						for (int i = 0; i < tocke.Count; i++)
						{
							p.X = ((PointF)tocke[i]).X-minkord.X;
							p.Y = ((PointF)tocke[i]).Y;
							tocke.Remove(tocke[i]);
							tocke.Insert(i, p);
						}

						// Same as the pass above, for Y.
						for (int i = 0; i < tocke.Count; i++)
						{
							p.X = ((PointF)tocke[i]).X;
							p.Y = ((PointF)tocke[i]).Y-minkord.Y;
							tocke.Remove(tocke[i]);
							tocke.Insert(i, p);
						}

						// Scales each city into 97% of the panel with a 5-pixel margin; on a panel
						// 592 wide, a city at X = w1 lands at 5 + 574.24, so at pixel 579.
						float w1 = maxkord.X - minkord.X;
						float w2 = maxkord.Y - minkord.Y;

						foreach(PointF t in tocke)
						{
							Rectangle pravokutnik = new Rectangle((int)(5 + CrtacaPloca.Size.Width*0.97*t.X/w1),(int)(5 + CrtacaPloca.Size.Height*0.97*t.Y/w2),5,5);
							mousePath.AddRectangle(pravokutnik);			
							CrtacaPloca.Invalidate();
						}
					}
					// A file that can't be opened, or a missing or malformed city count or city, is
					// shown and leaves the buttons as they were.
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message);
						return;
					}
						
					// Reached only after a successful load, which then allows the parameters step.
					buttonParametri.Visible = true;
					ucitajUdaljenosti.Enabled = false;
				}
			}
			else
			{
				CrtacaPloca.Enabled = false;
				labelGen.Visible = true;
				// Three clicks give 12 path points, so 3 cities.
				brGradova = mousePath.PointCount / 4;

				//formirati kvadratno polje za udaljenosti
				kord = new double[brGradova][];
				for (int i = 0; i < brGradova; i++)
					kord[i] = new double[brGradova];

				//racunanje weighta svaka tocka sa svakom i pridruzivanje u kord polje
				for (int i = 0; i < brGradova-1; i++)
				{
					Point t = (Point)tocke[i];
					for (int j = i+1; j < brGradova; j++)
					{					
						Point d = (Point)tocke[j];
						double w = Math.Sqrt(Math.Pow(t.X - d.X, 2) +
							Math.Pow(t.Y - d.Y, 2));
						kord[i][j] = kord[j][i] = w;
					}
					kord[i][i] = 0;
				}

				buttonParametri.Visible = true;
				ucitajUdaljenosti.Enabled = false;
			}			
		}

		/// <summary>
		/// Copies the dialog's values field by field into the shared parametri, and Start appears
		/// only after OK.
		/// </summary>
		private void buttonParametri_Click(object sender, System.EventArgs e)
		{
			parametriForm Form = new parametriForm(parametri);
			if	(Form.ShowDialog() == DialogResult.OK)
			{
				parametri.VelPopulacije = Form.Parametri.VelPopulacije;
				parametri.UvjetZaustavljanja = Form.Parametri.UvjetZaustavljanja;
				parametri.BrojGeneracija = Form.Parametri.BrojGeneracija;
				parametri.NepromjenjeniNajbolji = Form.Parametri.NepromjenjeniNajbolji;
				parametri.BrisanjeDuplikata = Form.Parametri.BrisanjeDuplikata;
				parametri.VrstaSelekcije = Form.Parametri.VrstaSelekcije;
				parametri.VjerojatnostKrizanja = Form.Parametri.VjerojatnostKrizanja;
				parametri.Epsilon = Form.Parametri.Epsilon;
				parametri.VelTurnira = Form.Parametri.VelTurnira;
				parametri.VrstaKrizanja = Form.Parametri.VrstaKrizanja;
				parametri.VrstaMutacije = Form.Parametri.VrstaMutacije;
				parametri.VjerojatnostMutacije = Form.Parametri.VjerojatnostMutacije;
				buttonStart.Visible = true;
				buttonParametri.Enabled = false;
			}
			Form.Dispose();
		}

		/// <summary>
		/// Returns the buttons and panel to the first step and empties the cities; kord and
		/// brGradova are kept but are overwritten at the next load.
		/// </summary>
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			ucitajUdaljenosti.Enabled = true;
			buttonStart.Visible = false;
			buttonStart.Enabled = true;
			buttonParametri.Visible = false;
			buttonParametri.Enabled = true;
			buttonStani.Visible = false;
			mousePath.Reset();			
			CrtacaPloca.Invalidate();
			crtajStazu = false;
			CrtacaPloca.Enabled = true;
			labelGen.Text = "";
			labelGen.Visible = false;
			labelVrijeme.Text = "";
			tocke.Clear();
			}

		private void TSPInterface_Closed(object sender, System.EventArgs e)
		{
			Dispose();
		}
		
		//krizanjem roditelja dobi se dijete-stvara novu jedinku
		private Kromosom krizaj(Kromosom rod1, Kromosom rod2, Int16 tipKrizanja, int t1, int t2)
		{
			Kromosom dijete;
			// Value 0 selects greedy subtour crossover and 1 selects greedy crossover; any other
			// value selects partially matched crossover, the only one that uses t1 and t2.
			switch (tipKrizanja)
			{
				case 0:
					dijete = TSPAlg.GreedySubtourCrossover(rod1, rod2);
					break;
				case 1:
					dijete = TSPAlg.GreedyCrossover(rod1, rod2);
					break;
				default:
					dijete = TSPAlg.PartiallyMatchedCrossover(rod1, rod2, t1, t2);
					break;
			}
			return dijete;
		}

		private Kromosom mutiraj(Kromosom dijete, Int16 tipMutacije)
		{
			// Value 0 selects simple mutation and 1 selects greedy swap; any other value selects
			// _2opt.
			switch (tipMutacije)
			{
				case 0:					
					dijete = TSPAlg.JednostavnaMutacija(dijete);
					break;
				case 1:
					dijete = TSPAlg.GreedySwapMutacija(dijete);					
					break;
				default:
					dijete = TSPAlg._2opt(dijete);
					break;
			}
			return dijete;
		}
		

		
	}
}
