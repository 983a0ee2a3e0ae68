/*
 * Runs a steady-state genetic algorithm for the travelling salesman problem over combinations of
 * iteration count, population size and mutation rate read from parametri.xml. Loading a problem
 * file builds a symmetric distance matrix that every fitness call reads, and only then is the
 * start button shown. Each combination gets seven runs, and after each run its best tour length is
 * appended to status.xml. The constructor reads that file back, so a restarted program resumes at
 * the saved combination and run. When a combination's runs are done, their best lengths go to a
 * result file named after its parameters.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace tsp
{
    public class TSPAlgoritam : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelVelPop;
        private System.Windows.Forms.Label labelBrojIter;
        private System.Windows.Forms.Label labelVjerMut;
        private System.Windows.Forms.Label labelRunNo;
        private System.Windows.Forms.TextBox textBoxVelPop;
        private System.Windows.Forms.TextBox textBoxBrojIter;
        private System.Windows.Forms.TextBox textBoxVjerMut;
        private System.Windows.Forms.TextBox textBoxRunNo;
        private System.Windows.Forms.Label labelNazivProblema;
        private System.Windows.Forms.ListBox listBoxStatistika;
        private System.Windows.Forms.Button buttonKreni;
        private System.Windows.Forms.Button buttonUcitaj;
        private System.Windows.Forms.TextBox textBoxNazivProblema;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //VARIJABLE

        private double[][] udaljenosti;
        /// <summary>
        /// Number of cities in the loaded problem. Every tour is a permutation of 0 to brGradova-1,
        /// and the distance matrix above is brGradova by brGradova.
        /// </summary>
        private int brGradova;

        /// <summary>
        /// Parameter values in the order the file lists them. The nested loops in algoritam walk
        /// them with iteration counts outermost and mutation rates innermost.
        /// </summary>
        ArrayList brojIter = new ArrayList();
        ArrayList velPop = new ArrayList();
        /// <summary>
        /// Mutation rates stay strings because their suffix selects per hundred or per thousand,
        /// and they are copied verbatim into the status and result files.
        /// </summary>
        ArrayList vjerMut = new ArrayList();
        /// <summary>
        /// Best tour lengths, as text, of the runs already finished for a resumed combination. Its
        /// count is the run number that algoritam starts from.
        /// </summary>
        ArrayList statusBest = new ArrayList();
        /// <summary>
        /// Current population. Its size stays at the chosen population size because each
        /// replacement inserts one tour and removes one.
        /// </summary>
        ArrayList Populacija = new ArrayList();

        /// <summary>
        /// Best length of each finished run of the current combination; it is written to the result
        /// file and then cleared.
        /// </summary>
        private ArrayList listaNajboljih = new ArrayList();

        Random rnd = new Random();
        /// <summary>
        /// Start positions in the three parameter lists. ucitajStatus sets them for a resume, and
        /// algoritam resets the inner two to 0 after their first pass.
        /// </summary>
        int index_bI = 0; int index_vM = 0; int index_vP = 0;

        public TSPAlgoritam()
        {
            InitializeComponent();

            // Order matters: the saved status values are looked up in the parameter lists, so the
            // parameters must be read first.
            ucitajParametre();
            ucitajStatus();

            // Shows the combination that will run first, which after a resume is the saved one.
            textBoxBrojIter.Text = brojIter[index_bI].ToString();
            textBoxVelPop.Text = velPop[index_vP].ToString();
            textBoxVjerMut.Text = vjerMut[index_vM].ToString();

            listBoxStatistika.Items.Add("Parametri učitani!");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelVelPop = new System.Windows.Forms.Label();
            this.labelBrojIter = new System.Windows.Forms.Label();
            this.labelVjerMut = new System.Windows.Forms.Label();
            this.labelRunNo = new System.Windows.Forms.Label();
            this.textBoxVelPop = new System.Windows.Forms.TextBox();
            this.textBoxBrojIter = new System.Windows.Forms.TextBox();
            this.textBoxVjerMut = new System.Windows.Forms.TextBox();
            this.textBoxRunNo = new System.Windows.Forms.TextBox();
            this.labelNazivProblema = new System.Windows.Forms.Label();
            this.listBoxStatistika = new System.Windows.Forms.ListBox();
            this.buttonKreni = new System.Windows.Forms.Button();
            this.buttonUcitaj = new System.Windows.Forms.Button();
            this.textBoxNazivProblema = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelVelPop
            // 
            this.labelVelPop.AutoSize = true;
            this.labelVelPop.Location = new System.Drawing.Point(21, 21);
            this.labelVelPop.Name = "labelVelPop";
            this.labelVelPop.Size = new System.Drawing.Size(98, 13);
            this.labelVelPop.TabIndex = 0;
            this.labelVelPop.Text = "Veličina populacije:";
            // 
            // labelBrojIter
            // 
            this.labelBrojIter.AutoSize = true;
            this.labelBrojIter.Location = new System.Drawing.Point(52, 50);
            this.labelBrojIter.Name = "labelBrojIter";
            this.labelBrojIter.Size = new System.Drawing.Size(67, 13);
            this.labelBrojIter.TabIndex = 1;
            this.labelBrojIter.Text = "Broj iteracija:";
            // 
            // labelVjerMut
            // 
            this.labelVjerMut.AutoSize = true;
            this.labelVjerMut.Location = new System.Drawing.Point(12, 79);
            this.labelVjerMut.Name = "labelVjerMut";
            this.labelVjerMut.Size = new System.Drawing.Size(107, 13);
            this.labelVjerMut.TabIndex = 2;
            this.labelVjerMut.Text = "Vjerojatnost mutacije:";
            // 
            // labelRunNo
            // 
            this.labelRunNo.AutoSize = true;
            this.labelRunNo.Location = new System.Drawing.Point(72, 109);
            this.labelRunNo.Name = "labelRunNo";
            this.labelRunNo.Size = new System.Drawing.Size(47, 13);
            this.labelRunNo.TabIndex = 3;
            this.labelRunNo.Text = "Run No:";
            // 
            // textBoxVelPop
            // 
            this.textBoxVelPop.Enabled = false;
            this.textBoxVelPop.Location = new System.Drawing.Point(139, 18);
            this.textBoxVelPop.Name = "textBoxVelPop";
            this.textBoxVelPop.Size = new System.Drawing.Size(100, 20);
            this.textBoxVelPop.TabIndex = 4;
            // 
            // textBoxBrojIter
            // 
            this.textBoxBrojIter.Enabled = false;
            this.textBoxBrojIter.Location = new System.Drawing.Point(139, 47);
            this.textBoxBrojIter.Name = "textBoxBrojIter";
            this.textBoxBrojIter.Size = new System.Drawing.Size(100, 20);
            this.textBoxBrojIter.TabIndex = 5;
            // 
            // textBoxVjerMut
            // 
            this.textBoxVjerMut.Enabled = false;
            this.textBoxVjerMut.Location = new System.Drawing.Point(139, 76);
            this.textBoxVjerMut.Name = "textBoxVjerMut";
            this.textBoxVjerMut.Size = new System.Drawing.Size(100, 20);
            this.textBoxVjerMut.TabIndex = 6;
            // 
            // textBoxRunNo
            // 
            this.textBoxRunNo.Enabled = false;
            this.textBoxRunNo.Location = new System.Drawing.Point(139, 106);
            this.textBoxRunNo.Name = "textBoxRunNo";
            this.textBoxRunNo.Size = new System.Drawing.Size(100, 20);
            this.textBoxRunNo.TabIndex = 7;
            // 
            // labelNazivProblema
            // 
            this.labelNazivProblema.AutoSize = true;
            this.labelNazivProblema.Location = new System.Drawing.Point(299, 21);
            this.labelNazivProblema.Name = "labelNazivProblema";
            this.labelNazivProblema.Size = new System.Drawing.Size(84, 13);
            this.labelNazivProblema.TabIndex = 8;
            this.labelNazivProblema.Text = "Naziv Problema:";
            // 
            // listBoxStatistika
            // 
            this.listBoxStatistika.FormattingEnabled = true;
            this.listBoxStatistika.HorizontalScrollbar = true;
            this.listBoxStatistika.Location = new System.Drawing.Point(301, 44);
            this.listBoxStatistika.Name = "listBoxStatistika";
            this.listBoxStatistika.Size = new System.Drawing.Size(313, 199);
            this.listBoxStatistika.TabIndex = 10;
            // 
            // buttonKreni
            // 
            this.buttonKreni.Location = new System.Drawing.Point(539, 257);
            this.buttonKreni.Name = "buttonKreni";
            this.buttonKreni.Size = new System.Drawing.Size(75, 23);
            this.buttonKreni.TabIndex = 11;
            this.buttonKreni.TabStop = false;
            this.buttonKreni.Text = "Kreni";
            this.buttonKreni.UseVisualStyleBackColor = true;
            this.buttonKreni.Visible = false;
            this.buttonKreni.Click += new System.EventHandler(this.buttonKreni_Click);
            // 
            // buttonUcitaj
            // 
            this.buttonUcitaj.Location = new System.Drawing.Point(546, 16);
            this.buttonUcitaj.Name = "buttonUcitaj";
            this.buttonUcitaj.Size = new System.Drawing.Size(68, 23);
            this.buttonUcitaj.TabIndex = 12;
            this.buttonUcitaj.Text = "Učitaj";
            this.buttonUcitaj.UseVisualStyleBackColor = true;
            this.buttonUcitaj.Click += new System.EventHandler(this.buttonUcitaj_Click);
            // 
            // textBoxNazivProblema
            // 
            this.textBoxNazivProblema.Enabled = false;
            this.textBoxNazivProblema.Location = new System.Drawing.Point(389, 18);
            this.textBoxNazivProblema.Name = "textBoxNazivProblema";
            this.textBoxNazivProblema.Size = new System.Drawing.Size(131, 20);
            this.textBoxNazivProblema.TabIndex = 13;
            // 
            // TSPAlgoritam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 292);
            this.Controls.Add(this.textBoxNazivProblema);
            this.Controls.Add(this.buttonUcitaj);
            this.Controls.Add(this.buttonKreni);
            this.Controls.Add(this.listBoxStatistika);
            this.Controls.Add(this.labelNazivProblema);
            this.Controls.Add(this.textBoxRunNo);
            this.Controls.Add(this.textBoxVjerMut);
            this.Controls.Add(this.textBoxBrojIter);
            this.Controls.Add(this.textBoxVelPop);
            this.Controls.Add(this.labelRunNo);
            this.Controls.Add(this.labelVjerMut);
            this.Controls.Add(this.labelBrojIter);
            this.Controls.Add(this.labelVelPop);
            this.Name = "TSPAlgoritam";
            this.Text = "TSPAlgoritam";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Matches elements by name prefix, so every element whose name starts with vP, vM or bI
        /// adds one value; for example, vP1 and vP2 both add a population size. Sizes and iteration
        /// counts must parse as integers, or Convert throws.
        /// </summary>
        private void ucitajParametre()
        {
            XmlReader reader = new XmlTextReader("parametri.xml");
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName.StartsWith("vP"))
                    {
                        velPop.Add(Convert.ToInt32(reader.ReadString()));
                    }
                    if (reader.LocalName.StartsWith("vM"))
                    {
                        vjerMut.Add(reader.ReadString());
                    }
                    if (reader.LocalName.StartsWith("bI"))
                    {
                        brojIter.Add(Convert.ToInt32(reader.ReadString()));
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Reads the saved combination and the per-run best lengths from status.xml. If reading
        /// fails at any point, including a missing file, the indices stay 0, but any run results
        /// read before the failure stay in the lists.
        /// </summary>
        private void ucitajStatus()
        {
            int vP = -1; int bI = -1; string vM = null;
            bool statusON = true;
            XmlReader reader = null;
            try
            {
                int brojac = 0;
                reader = new XmlTextReader("status.xml");

                while (reader.Read())
                {
                    // The switch matches the three field names exactly and skips the runNo check
                    // for them, while run results match by prefix, e.g. runNo0 to runNo6.
                    switch (reader.LocalName)
                    {
                        case "bI":
                            bI = Convert.ToInt32(reader.ReadString()); continue;
                        case "vP":
                            vP = Convert.ToInt32(reader.ReadString()); continue;
                        case "vM":
                            vM = reader.ReadString(); continue;
                        default: break;
                    }
                    if (reader.LocalName.StartsWith("runNo"))
                    {
                        statusBest.Add(reader.ReadString());
                        // Each result is kept twice: as text for rewriting status.xml and as a
                        // number for the result file. brojac keeps the two lists aligned.
                        listaNajboljih.Add(Convert.ToDouble(statusBest[brojac++]));
                    }
                }
            }
            catch (Exception)
            {
                statusON = false;
            }
            reader.Close();

            if (statusON == true)
            {
                // IndexOf compares boxed values, so bI and vP must equal an int in the lists and
                // vM must be the exact rate string for the saved combination to be found.
                index_bI = brojIter.IndexOf(bI);
                index_vM = vjerMut.IndexOf(vM);
                index_vP = velPop.IndexOf(vP);
            }
        }

        /// <summary>
        /// Runs each remaining parameter combination in turn on the UI thread. For each one it
        /// rewrites status.xml, completes the runs up to seven, and writes a result file.
        /// </summary>
        private void algoritam()
        {
            for (int i = index_bI; i < brojIter.Count; i++)
            {
                int bI = (int)brojIter[i];
                textBoxBrojIter.Text = bI.ToString();

                for (int j = index_vP; j < velPop.Count; j++)
                {
                    int vP = (int)velPop[j];
                    textBoxVelPop.Text = vP.ToString();

                    for (int k = index_vM; k < vjerMut.Count; k++)
                    {
                        string vM = (string)vjerMut[k];
                        textBoxVjerMut.Text = vM;

                        // SNIMANJE STATUSA #############################################
                        XmlDocument xmlDoc = new XmlDocument();

                        // Load only decides which branch runs, because LoadXml then replaces the
                        // whole document. The new status keeps the combination plus any run
                        // results of a resumed combination.
                        try
                        {
                            xmlDoc.Load("status.xml");
                            xmlDoc.LoadXml("<status><bI>" + bI.ToString() + "</bI></status>");
                            XmlElement vPElem = xmlDoc.CreateElement("vP");
                            vPElem.InnerText = vP.ToString();
                            xmlDoc.DocumentElement.AppendChild(vPElem);
                            XmlElement vMElem = xmlDoc.CreateElement("vM");
                            vMElem.InnerText = vM;
                            xmlDoc.DocumentElement.AppendChild(vMElem);
                            for (int m = 0; m < statusBest.Count; m++)
                            {
                                XmlElement runNoElem = xmlDoc.CreateElement("runNo" + m.ToString());
                                runNoElem.InnerText = (string)statusBest[m];
                                xmlDoc.DocumentElement.AppendChild(runNoElem);
                            }
                            xmlDoc.Save("status.xml");
                        }
                        catch (Exception)
                        {
                            // With no readable status file, a fresh one holds just the combination
                            // and no run results.
                            XmlWriter wstatus = null;
                            XmlWriterSettings settings = new XmlWriterSettings();
                            settings.Indent = true;
                            settings.IndentChars = ("\t");
                            settings.OmitXmlDeclaration = true;

                            wstatus = XmlWriter.Create("status.xml", settings);
                            wstatus.WriteStartDocument();
                            wstatus.WriteStartElement("status");
                            wstatus.WriteElementString("bI", bI.ToString());
                            wstatus.WriteElementString("vP", vP.ToString());
                            wstatus.WriteElementString("vM", vM);
                            wstatus.WriteEndElement();
                            wstatus.WriteEndDocument();
                            wstatus.Flush();
                            wstatus.Close();
                        }
                        //##############################################################

                        for (int runNo = statusBest.Count; runNo < 7; runNo++)
                        {
                            // Runs start at the count already saved, so a resumed combination only
                            // does the rest of its seven runs. For later combinations statusBest
                            // is empty, so all seven run.
                            textBoxRunNo.Text = runNo.ToString();
                            // Refresh repaints the form, since algoritam blocks the UI thread and
                            // nothing else redraws it during a run.
                            this.Refresh();

                            inicijaliziraj(vP);

                            int tockaP1 = 0; int tockaP2 = 0;
                            // Two distinct cut points are drawn once per run and used by every
                            // crossover in it. They are swapped into order so tockaP1 is below
                            // tockaP2, e.g. draws 7 and 2 become 2 and 7. This needs at least two
                            // cities, or the loop never ends.
                            tockaP1 = rnd.Next(brGradova);
                            do
                                tockaP2 = rnd.Next(brGradova);
                            while (tockaP1 == tockaP2);

                            if (tockaP2 < tockaP1)
                            {
                                int p = tockaP2;
                                tockaP2 = tockaP1;
                                tockaP1 = p;
                            }

                            // Each iteration is a three-way tournament: the longest of three
                            // distinct tours is replaced by the mutated, better child of the other
                            // two. The population therefore needs at least three tours, or the
                            // draws never finish.
                            for (int i2 = 0; i2 < bI; i2++)
                            {
                                int rod1 = 0; int rod2 = 0; int rod3 = 0;

                                rod1 = rnd.Next(0, vP);
                                do
                                    rod2 = rnd.Next(0, vP);
                                while (rod1 == rod2);
                                do
                                    rod3 = rnd.Next(0, vP);
                                while (rod1 == rod3 || rod2 == rod3);

                                Kromosom kr1 = (Kromosom)Populacija[rod1];
                                Kromosom kr2 = (Kromosom)Populacija[rod2];
                                Kromosom kr3 = (Kromosom)Populacija[rod3];

                                Kromosom tmp = null;
                                // Ties go to the earlier test, so if kr1 and kr2 share the longest
                                // length, kr1 is the one replaced.
                                if (kr1.DuljinaPuta >= kr2.DuljinaPuta && kr1.DuljinaPuta >= kr3.DuljinaPuta)//lose je kr1
                                {
                                    tmp = PartiallyMatchedCrossover(kr2, kr3, tockaP1, tockaP2);
                                    // Inserting at the loser's index shifts it one place right.
                                    // Remove then finds it by reference, since Kromosom does not
                                    // override Equals, so the child takes the loser's slot.
                                    Populacija.Insert(rod1, jednostavnaMutacija(tmp, vM));
                                    Populacija.Remove(kr1);
                                }
                                else if (kr2.DuljinaPuta >= kr1.DuljinaPuta && kr2.DuljinaPuta >= kr3.DuljinaPuta)//lose je kr2
                                {
                                    tmp = PartiallyMatchedCrossover(kr1, kr3, tockaP1, tockaP2);
                                    Populacija.Insert(rod2, jednostavnaMutacija(tmp, vM));
                                    Populacija.Remove(kr2);
                                }
                                else if (kr3.DuljinaPuta >= kr2.DuljinaPuta && kr3.DuljinaPuta >= kr1.DuljinaPuta)//lose je kr3
                                {
                                    tmp = PartiallyMatchedCrossover(kr2, kr1, tockaP1, tockaP2);
                                    Populacija.Insert(rod3, jednostavnaMutacija(tmp, vM));
                                    Populacija.Remove(kr3);
                                }
                            }

                            // The run's best length is kept in memory and appended to status.xml
                            // at once, so an interrupted program resumes after this run.
                            Kromosom tmp1 = nadjiNajboljeg();
                            listaNajboljih.Add(tmp1.DuljinaPuta);

                            xmlDoc.Load("status.xml");
                            XmlElement r = xmlDoc.CreateElement("runNo" + runNo.ToString());
                            r.InnerText = System.Convert.ToString(tmp1.DuljinaPuta);
                            xmlDoc.DocumentElement.AppendChild(r);
                            xmlDoc.Save("status.xml");
                        }
                        // Clearing makes the next combination start at run 0.
                        statusBest.Clear();
                        XmlWriter w = null;
                        XmlWriterSettings set = new XmlWriterSettings();
                        set.Indent = true;
                        set.IndentChars = ("\t");
                        set.OmitXmlDeclaration = true;

                        // The file name joins the parameters; for example, 1000 iterations, 50
                        // tours and rate 5p give rezultat-1000-50-5p.xml, so repeating a
                        // combination replaces its file.
                        w = XmlWriter.Create("rezultat-" + bI + "-" + vP + "-" + vM + ".xml", set);
                        w.WriteStartDocument();
                        w.WriteStartElement("rezultat");
                        w.WriteElementString("bI", bI.ToString());
                        w.WriteElementString("vP", vP.ToString());
                        w.WriteElementString("vM", vM);
                        int z = 0;
                        // Results are numbered najbolji0 upward in run order, including runs
                        // carried over from a resumed session.
                        foreach (double final in listaNajboljih)
                        {
                            w.WriteElementString("najbolji" + z.ToString(), Convert.ToString(final)); z++;
                        }
                        listaNajboljih.Clear();
                        w.WriteEndElement();
                        w.WriteEndDocument();
                        w.Flush();
                        w.Close();

                    }
                    // Resetting here means only the first pass of the outer loops starts mid-list;
                    // each later population size and iteration count tries every mutation rate.
                    index_vM = 0;
                }
                index_vP = 0;
            }
        }

        /// <summary>
        /// Reads the city count from info/brojGradova and each city t0 to t(n-1) from tocke as two
        /// space-separated numbers. It lists the points, builds the distance matrix and then shows
        /// the start button.
        /// </summary>
        private void buttonUcitaj_Click(object sender, System.EventArgs e)
        {
            ArrayList  lista = new ArrayList();

            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                string s = ofd.FileName;
                textBoxNazivProblema.Text = s.Substring(s.LastIndexOf("\\") + 1);

                gradovi g = null;
                try
                {
                    g = new gradovi(s);

                    // A count larger than the number of t entries makes GetValue throw, which the
                    // catch below reports.
                    brGradova = int.Parse(g.GetValue("info", "brojGradova"));

                    string[] g0 = g.GetValue("tocke", "t0").Split(' ');
                    PointF p = new PointF((float)double.Parse(g0[0]), (float)double.Parse(g0[1]));
                    lista.Add(p);
                    listBoxStatistika.Items.Add(p);

                    PointF min = new PointF(p.X, p.Y);
                    PointF max = new PointF(p.X, p.Y);

                    for (int i = 1; i < brGradova; i++)
                    {
                        string[] ponovljeni = g.GetValue("tocke", "t" + i.ToString()).Split(' ');
                        // PointF is a struct, so each Add boxes a copy, and reusing p for the next
                        // city leaves earlier entries unchanged.
                        p.X = (float)double.Parse(ponovljeni[0]);
                        p.Y = (float)double.Parse(ponovljeni[1]);
                        lista.Add(p);
                        listBoxStatistika.Items.Add(lista[i]);
                    }
                }
                catch (Exception ex)
                {
                    // A file that can't be opened, or a missing or malformed city, is shown, and
                    // the problem that is only partly read can't be run.
                    MessageBox.Show(this, ex.Message);
                    buttonKreni.Visible = false;
                    return;
                }

                // Distances are straight-line, computed for j > i and mirrored; for example,
                // cities at (0,0) and (3,4) are 5 apart both ways. The diagonal stays 0.
                udaljenosti = new double[brGradova][];
                for (int i = 0; i < brGradova; i++)
                    udaljenosti[i] = new double[brGradova];

                for (int i = 0; i < brGradova - 1; i++)
                {
                    PointF from = (PointF)lista[i];
                    for (int j = i + 1; j < brGradova; j++)
                    {
                        PointF to = (PointF)lista[j];
                        double d = Math.Sqrt(Math.Pow(from.X - to.X, 2) + Math.Pow(from.Y - to.Y, 2));
                        udaljenosti[i][j] = udaljenosti[j][i] = d;
                    }
                    udaljenosti[i][i] = 0;
                }

                buttonKreni.Visible = true;
            }
        }
        /// <summary>
        /// Returns the closed tour length: each city adds the distance to the next, and the last
        /// wraps to the first, e.g. tour 0,1,2 gives d(0,1)+d(1,2)+d(2,0). The list must hold
        /// brGradova distinct cities, since positions come from IndexOf and wrap modulo brGradova.
        /// </summary>
        private double izracunajDobrotu(ArrayList kromosom)
        {
            double put = 0;

            foreach (int tmpP in kromosom)
            {
                int tmpK = (kromosom.IndexOf(tmpP) + 1) % brGradova;
                put += udaljenosti[tmpP][(int)kromosom[tmpK]];
            }
            return put;
        }

        /// <summary>
        /// Builds two partially matched children over positions tockaP1+1 to tockaP2 and returns
        /// the shorter one, or the second on a tie. Example with cuts 0 and 2, Rod1 0,1,2,3 and
        /// Rod2 1,3,0,2: child 1 takes 3,0 from Rod2 at positions 1 and 2. Position 0 wants 0,
        /// which is taken, so Rod2's place for 0 (position 2) gives Rod1's 2. Position 3 maps 3 via
        /// position 1 to 1, giving 2,3,0,1.
        /// </summary>
        private Kromosom PartiallyMatchedCrossover(Kromosom Rod1, Kromosom Rod2, int tockaP1, int tockaP2)
        {
            ArrayList rod1 = new ArrayList();
            ArrayList rod2 = new ArrayList();

            //null arrayliste :)
            for (int i = 0; i < brGradova; i++)
            {
                // Null placeholders let the segment be assigned by index, and they never match a
                // city in Contains.
                rod1.Add(null);
                rod2.Add(null);
            }

            //prekopiraj od tockaP1 do tockaP2 u djecu
            for (int i = tockaP1 + 1; i <= tockaP2; i++)
            {
                rod2[i] = Rod1.Chromosome[i];
                rod1[i] = Rod2.Chromosome[i];
            }

            for (int i = 0; i < brGradova; i++)
            {
                if (i > tockaP1 && i <= tockaP2)
                    continue;

                //***** RIJESI CVORISTE SA PARENTA 1 U DJETETU 1 ********
                if (rod1.Contains(Rod1.Chromosome[i]))//conflict u djetetu
                {
                    // Follows the mapping: the clashing city's position in the other parent
                    // selects this parent's city there, repeated until one is not yet in the
                    // child.
                    int pomak = Rod2.Chromosome.IndexOf(Rod1.Chromosome[i]);
                    for (int j = 0; true; j++)
                    {
                        if (rod1.Contains(Rod1.Chromosome[pomak]))
                            pomak = Rod2.Chromosome.IndexOf(Rod1.Chromosome[pomak]);
                        else
                        {
                            rod1[i] = Rod1.Chromosome[pomak];
                            break;
                        }
                    }
                }
                else//nema conflicta
                    rod1[i] = (int)Rod1.Chromosome[i];
                
                //***** RIJESI CVORISTE SA PARENTA 2 U DJETETU 2 ********
                if (rod2.Contains(Rod2.Chromosome[i]))//conflict u djetetu
                {
                    // The same resolution for child 2, with the parents' roles swapped.
                    int pomak = Rod1.Chromosome.IndexOf(Rod2.Chromosome[i]);
                    for (int j = 0; true; j++)
                    {
                        if (rod2.Contains(Rod2.Chromosome[pomak]))
                            pomak = Rod1.Chromosome.IndexOf(Rod2.Chromosome[pomak]);
                        else
                        {
                            rod2[i] = Rod2.Chromosome[pomak];
                            break;
                        }
                    }
                }
                else//nema conflicta
                    rod2[i] = (int)Rod2.Chromosome[i];
            }
           
            Kromosom DijeteZaVratiti1 = new Kromosom(rod1, this.izracunajDobrotu(rod1));
            Kromosom DijeteZaVratiti2 = new Kromosom(rod2, this.izracunajDobrotu(rod2));
            
            if (DijeteZaVratiti1.DuljinaPuta < DijeteZaVratiti2.DuljinaPuta) return DijeteZaVratiti1;
            else return DijeteZaVratiti2;
        }

        /// <summary>
        /// Builds one child from a random start city. It alternately walks left through Rod1,
        /// prepending, and right through Rod2, appending, and each side stops at its first city
        /// already in the child. The cities left out are then added in random order by redrawing
        /// until an unused one comes up.
        /// </summary>
        public Kromosom GreedySubtourCrossover(Kromosom Rod1, Kromosom Rod2)
        {
            ArrayList dijete = new ArrayList();
            bool rod1ON = true;
            bool rod2ON = true;

            int pocetnaPnt = rnd.Next(brGradova);

            //pronadji zadani broj u oba roditelja
            int index_Rod1 = Rod1.Chromosome.IndexOf(pocetnaPnt);
            int index_Rod2 = Rod2.Chromosome.IndexOf(pocetnaPnt);

            //zadana pocetna tocka u dijete
            dijete.Add(pocetnaPnt);

            do
            {
                // Stepping left from index 0 wraps to the last position; with 5 cities, 0 becomes
                // 4.
                if (index_Rod1 == 0)
                    index_Rod1 = brGradova;
                index_Rod1 = (index_Rod1 - 1) % brGradova;
                index_Rod2 = (index_Rod2 + 1) % brGradova;
                if (rod1ON)
                {
                    if(dijete.Contains(Rod1.Chromosome[index_Rod1]))
                    {
                        rod1ON = false;
                    }
                    else
                    {
                        // Prepends by growing the list and shifting every element one place right.
                        dijete.Add(null);
                        for (int i = dijete.Count - 1; i > 0; i--)
                        {
                            dijete[i] = dijete[i - 1];
                        }
                        dijete[0] = Rod1.Chromosome[index_Rod1];
                    }
                }
                if (rod2ON)
                {
                    if (dijete.Contains(Rod2.Chromosome[index_Rod2]))
                    {
                        rod2ON = false;
                    }
                    else
                    {
                        dijete.Add(Rod2.Chromosome[index_Rod2]);
                    }
                }
            }
            while (rod1ON || rod2ON);

            while (dijete.Count < brGradova)
            {
                pocetnaPnt = rnd.Next(brGradova);
                if (dijete.Contains(pocetnaPnt))
                    continue;
                else
                    dijete.Add(pocetnaPnt);
            }

            Kromosom returnDijete = new Kromosom(dijete, this.izracunajDobrotu(dijete));

            return returnDijete;
        }


        /// <summary>
        /// Changes the given tour in place and returns it. Each position is visited once and, when
        /// the draw hits, is swapped with a random city; the length is recomputed at the end.
        /// </summary>
        private Kromosom jednostavnaMutacija(Kromosom zaMutirati, string str_vM)
        {
            bool pomBool = true;
            int rndB = -1;
            int najVj = -1;
            // A rate ending in "pp" is per thousand and is drawn with Next(1000); otherwise it is
            // per hundred. A rate of n fires for n of the outcomes, e.g. "5p" gives 5 in 100.
            if (str_vM.EndsWith("pp"))
            {
                // The rate string must contain a p; the number is everything before the first p,
                // e.g. 25pp gives 25 per thousand.
                najVj = Convert.ToInt32(str_vM.Remove(str_vM.IndexOf("p")));
            }
            else
            {
                najVj = Convert.ToInt32(str_vM.Remove(str_vM.IndexOf("p")));
                pomBool = false;
            }

            for (int i = 0; i < zaMutirati.Chromosome.Count; i++)
            {
                if (pomBool)
                {
                    rndB = rnd.Next(1000);
                    if (rndB < najVj)
                    {
                        int tmp = rnd.Next(zaMutirati.Chromosome.Count);
                        // Swaps positions: the random city's current place receives the city at i,
                        // and i receives the random city, so the tour stays a permutation. Drawing
                        // the city already at i changes nothing.
                        zaMutirati.Chromosome[zaMutirati.Chromosome.IndexOf(tmp)] = zaMutirati.Chromosome[i];
                        zaMutirati.Chromosome[i] = tmp;
                    }
                }
                else
                {
                    rndB = rnd.Next(100);
                    if (rndB < najVj)
                    {
                        int tmp = rnd.Next(zaMutirati.Chromosome.Count);
                        zaMutirati.Chromosome[zaMutirati.Chromosome.IndexOf(tmp)] = zaMutirati.Chromosome[i];
                        zaMutirati.Chromosome[i] = tmp;
                    }
                }
            }
            // The length must be recomputed because the swaps change the tour after its length was
            // set.
            zaMutirati.DuljinaPuta = izracunajDobrotu(zaMutirati.Chromosome);
            return zaMutirati;
        }
        /// <summary>
        /// Returns the shortest tour, recomputing each length instead of reading DuljinaPuta. The
        /// strict comparison keeps the earliest of equal tours, and an empty population throws on
        /// index 0.
        /// </summary>
        public Kromosom nadjiNajboljeg()
        {
            Kromosom kr1 = (Kromosom)Populacija[0];

            foreach (Kromosom kr in Populacija)
            {
                if (izracunajDobrotu(kr1.Chromosome) > izracunajDobrotu(kr.Chromosome))
                    kr1 = kr;
            }
            return kr1;
        }

        /// <summary>
        /// Replaces the population with velPopulacije random tours. Each tour draws cities and
        /// retries (j--) on one already taken until all brGradova cities are used.
        /// </summary>
        private void inicijaliziraj(int velPopulacije)
        {
            Populacija.Clear();

            ArrayList uzeliSmo = new ArrayList();
            for (int i = 0; i < velPopulacije; i++)
            {
                for (int j = 0; j < brGradova; j++)
                {
                    int random = rnd.Next(brGradova);
                    if (uzeliSmo.Contains(random))
                    {
                        j--;
                    }
                    else
                    {
                        uzeliSmo.Add(random);
                    }
                }
                // The Kromosom constructor copies the cities, so clearing uzeliSmo for the next
                // tour leaves this one intact.
                Kromosom kr = new Kromosom(uzeliSmo, izracunajDobrotu(uzeliSmo));
                Populacija.Add(kr);
                uzeliSmo.Clear();
            }
        }

        /// <summary>
        /// The whole experiment runs synchronously on the UI thread inside this click.
        /// </summary>
        private void buttonKreni_Click(object sender, System.EventArgs e)
        {
            algoritam();
        }
    }
}
