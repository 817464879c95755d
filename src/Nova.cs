/*
 * Runs the window in which one order is created, filled and sent. A code typed in txtSifra is
 * looked up and shown in lblStatus. btnNapravi takes the next free number for brojSkladista,
 * inserts a header row and unlocks panel1 and panel2. Items are picked from dgSifar, which is
 * filled by manufacturer, name, code or barcode, the whole list, or the party's earlier orders;
 * double-clicking an item inserts a row or raises its quantity, and osvjeziStavke reloads dgSpisak
 * and the totals after every change. The order leaves either as a copy to the central server
 * inside a transaction or as a mailed CSV; both paths then call OznaciPoslanim, refresh the
 * Narudzbe form and close this one.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace WelviLio
{
	public partial class Nova : Form
	{
		/// <summary>
		/// Local connection used by every method except the central copy. Each step opens and
		/// closes this one object, so two steps must never overlap. The text is appended straight
		/// after the configured string, so that string must end with a semicolon for the timeout
		/// keyword to parse.
		/// </summary>
		private SqlConnection kon = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["belrovoNar"].ConnectionString + " connection timeout=20;"); 
		/// <summary>
		/// Used only by btnPosalji_Click. The server address comes from CentralniServer and is
		/// appended after the configured string, which therefore must end with a semicolon.
		/// </summary>
		private SqlConnection kon2 = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["BELROVO12"].ConnectionString + "server=" + Properties.Settings.Default.CentralniServer + "; connection timeout=20;");
		/// <summary>
		/// ExecuteNonQuery row counts kept as strings. btnNapravi_Click treats "1" as success, and
		/// btnPosalji_Click treats null as failure; after a successful creation the value is reset
		/// to null so a later check does not see it.
		/// </summary>
		private string rezultatKverija;
		/// <summary>
		/// Row count of the item copy in btnPosalji_Click; it is null when the transfer failed.
		/// </summary>
		private string rezultatKverija2;
		/// <summary>
		/// Next order number. If the store has no header rows, max returns NULL and the field keeps
		/// its previous value (0 on first use), which btnNapravi_Click turns into 1.
		/// </summary>
		private int slobodanBr;
		/// <summary>
		/// Payment text captured from tsPlacanje when the header row is inserted.
		/// </summary>
		private string nacinPlacanja;
		/// <summary>
		/// Constructor value that filters every header and item query and is written into every new
		/// row.
		/// </summary>
		private string brojSkladista;
		/// <summary>
		/// Written into each new item row as the operator.
		/// </summary>
		private string operater;
		private string imeIpr;
		/// <summary>
		/// Used as a bracketed linked-server name in the central copy queries, so header and item
		/// rows are read from this machine's database through the central server.
		/// </summary>
		private string IPAdresa;
		/// <summary>
		/// Net total after rabat. It is set by osvjeziStavke, and zadnjaCijena adds 17% on top of
		/// it.
		/// </summary>
		private decimal cijenaBezPDV;
		private decimal zadnjaCijena;
		/// <summary>
		/// Price text of the last double-clicked item; its decimal comma is replaced before use as
		/// a parameter.
		/// </summary>
		private string cijenaArtikla;
		/// <summary>
		/// Item name stored with the order row: at most 50 characters, with the optional note
		/// included.
		/// </summary>
		private string nazivArtikla;
		/// <summary>
		/// Holds "prazna" while no mail error has happened; any other value means the send failed.
		/// btnExport_Click resets it before each attempt.
		/// </summary>
		private string greskaMail = "prazna";

		/// <summary>
		/// Controls created in InitializeComponent. The public ones can be read or set from outside
		/// this form.
		/// </summary>
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox cbSifraBC;
		public System.Windows.Forms.TextBox txtNaziv;
		public System.Windows.Forms.TextBox txtSifraBC;
		private System.Windows.Forms.DataGridView dgSifar;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGridView dgProiz;
		private System.Windows.Forms.Button btnSve;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		public System.Windows.Forms.ToolStripStatusLabel lblBrojDok;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		public System.Windows.Forms.DataGridView dgSpisak;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnIzmjeni;
		private System.Windows.Forms.Button btnObrisi;
		public System.Windows.Forms.TextBox txtKolic;
		private System.Windows.Forms.Label lblIznos;
		private System.Windows.Forms.NumericUpDown txtRabat;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ToolStrip toolStrip1;
		public System.Windows.Forms.ToolStripTextBox txtSifra;
		public System.Windows.Forms.ToolStripButton btnKupci;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		public System.Windows.Forms.ToolStripTextBox txtNapomena;
		private System.Windows.Forms.ToolStripButton btnPosalji;
		public System.Windows.Forms.ToolStripButton btnNapravi;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton btnExport;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.Button btnAsort;
		public System.Windows.Forms.ToolStripComboBox tsPlacanje;
		private System.Windows.Forms.Label lblBrStav;
		public System.Windows.Forms.TextBox txtNapNaz;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Only stores the four context values; the database is first touched in Nova_Load.
		/// </summary>
		public Nova(string brojSkladista, string operater, string imeIpr, string IPAdresa)
		{
			InitializeComponent();
			// Mono lays a ToolStripTextBox out 0 px wide: keep the designed widths
			txtSifra.TextBox.MinimumSize = new System.Drawing.Size(84, 0);
			txtNapomena.TextBox.MinimumSize = new System.Drawing.Size(140, 0);
			this.brojSkladista = brojSkladista;
			this.operater = operater;
			this.imeIpr = imeIpr;
			this.IPAdresa = IPAdresa;
		}

		/// <summary>
		/// Fires on every change to the text, including each keystroke, and looks up the party by
		/// exact sifkomit joined to its town. lblStatus is cleared first and stays empty when
		/// nothing matches, and btnNapravi_Click refuses to create an order while it is empty.
		/// </summary>
		private void txtSifra_TextChanged(object sender, EventArgs e)
		{
			lblStatus.Text = "";
			try { kon.Open(); }
			catch (Exception ule) { MessageBox.Show("Greška: " + ule.Message); } // connection open try
			try
			{
				SqlDataReader dr = null;
				SqlCommand cmd = new SqlCommand("select imekomit1, pttmjesta.mjestokom as Grad from komitent join pttmjesta on komitent.pttbrojkom=pttmjesta.pttbrojkom where sifkomit = @sifra", kon);
				cmd.Parameters.AddWithValue("@sifra", txtSifra.Text);
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					// If several rows match, the last one read stays shown.
					lblStatus.Text = "Kupac: " + dr["imekomit1"].ToString() + " Grad: " + dr["Grad"].ToString();
				} // while
				dr.Dispose();
			} // try
			catch (Exception ie) { MessageBox.Show(ie.Message); } // catch 
			try { kon.Close(); }
			catch (Exception ule) { MessageBox.Show(ule.Message); } // connection close try

		} // txtSifra_TextChanged

		/// <summary>
		/// Fills dgProiz with the distinct manufacturers that own at least one item, sorted by
		/// name, and then runs dgProiz_CellClick so dgSifar starts with the items of the selected
		/// manufacturer. That call reads the grid's current selection rather than the passed
		/// indices, so it needs a selected row to exist.
		/// </summary>
		private void Nova_Load(object sender, EventArgs e)
		{
			SqlCommand cmd = new SqlCommand("select distinct SifKomit as Šifra, ImeKomit1 as Proizvođač from KOMITENT join SIFMAT on SIFMAT.Proizvođač=KOMITENT.SifKomit where SIFMAT.Proizvođač <> 0 order by imekomit1 asc", kon);


			try
			{
				kon.Open();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška spajanja: " + ule.Message);
			} // connection open try
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				System.Data.DataTable dt = new System.Data.DataTable();
				da.Fill(dt);
				dgProiz.DataSource = dt;
			}
			catch (Exception ie)
			{
				MessageBox.Show("Greška Query: " + ie.Message);
			}
			try
			{
				kon.Close();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška prekida: " + ule.Message);
			} // connection close try
			dgProiz_CellClick(dgProiz, new DataGridViewCellEventArgs(0, 0));
		}

		/// <summary>
		/// Requires both a code and a found party. In order, it computes the number, shows it in
		/// lblBrojDok, unlocks the panels, inserts the header with Opis1 = 'NE' (OznaciPoslanim
		/// later changes it to 'DA'), and then loads the items.
		/// </summary>
		private void btnNapravi_Click(object sender, EventArgs e)
		{
			if (txtSifra.Text != "" && lblStatus.Text != "")
			{
				// Select Max
				nacinPlacanja = tsPlacanje.Text;
				try
				{
					kon.Open();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška: " + ule.Message);
				} // connection open try
				try
				{
					SqlDataReader dr = null;
					SqlCommand cmd = new SqlCommand("select max(broj) as broj from mnarkup where brojsklad = @brojSklad", kon);
					cmd.Parameters.AddWithValue("@brojSklad", brojSkladista);
					dr = cmd.ExecuteReader();
					// Example: if the store's largest broj is 41, slobodanBr becomes 42.
					while (dr.Read())
					{
						if (dr[0] != DBNull.Value)
						{
							slobodanBr = Convert.ToInt32(dr["broj"]) + 1;
						}
					} // while
					dr.Dispose();
				} // try
				catch (Exception ie) { MessageBox.Show(ie.Message); } // catch 
				try
				{
					kon.Close();
				}
				catch (Exception ule)
				{
					MessageBox.Show(ule.Message);
				} // connection close try
				if (slobodanBr == 0) { slobodanBr = 1; }
				// From here on every item query takes the order number from this label's text, so
				// the label acts as the key of the open order.
				lblBrojDok.Text = slobodanBr.ToString();
				panel1.Enabled = true;
				panel2.Enabled = true;
				//INSERT
				try
				{
					kon.Open();
				}
				catch (Exception ule) { MessageBox.Show("Greška: " + ule.Message); } // connection open try
				try
				{
					SqlCommand cmd2 = new SqlCommand("insert into MNarKup (BrojPoduzeca, Broj, GodinaKnj, BrojSklad, ŠifraKom, Datum, Opis1, opis2, tnakraju, TrgPutnik, NačinPlaćanja, Zavrsena) values (1, " + slobodanBr + ", " + DateTime.Now.Year.ToString() + ", @brojSklad, @sifraKom, '" + DateTime.Now.ToString("yyyy-MM-dd") + "', 'NE', @nacinPlacanja, @napomena, 0, 3, 0)", kon);
					cmd2.Parameters.AddWithValue("@brojSklad", brojSkladista);
					cmd2.Parameters.AddWithValue("@sifraKom", txtSifra.Text);
					cmd2.Parameters.AddWithValue("@nacinPlacanja", nacinPlacanja);
					cmd2.Parameters.AddWithValue("@napomena", txtNapomena.Text);
					rezultatKverija = cmd2.ExecuteNonQuery().ToString();
				} // try
				catch (Exception ie) { MessageBox.Show(ie.Message); } // catch 
				try
				{
					kon.Close();
				}
				catch (Exception ule)
				{
					MessageBox.Show(ule.Message);
				} // connection close try

				// Only one inserted header row counts as success. In that case the party, number
				// and create controls are locked, so one window holds one order, and FormClosing
				// later uses the disabled btnNapravi as its sign that an order exists.
				if (rezultatKverija == "1")
				{
					MessageBox.Show("Napravljena " + rezultatKverija + " narudžba");
					rezultatKverija = null;
					osvjeziStavke();
					btnNapravi.Enabled = false;
					btnKupci.Enabled = false;
					txtSifra.Enabled = false;
				} // if
			} // if
		} // btnNapravi_Click

		/// <summary>
		/// Reads the selected row of dgSifar by position: 0 is the item code, 2 and 3 are the two
		/// name columns, and 4 is the price, following the column order of the item queries. Column
		/// 3 is preferred when it is not empty. The name is cut to 50 characters, or to 45 plus "-"
		/// and the note when txtNapNaz has text; the note holds at most four characters, so the
		/// total never exceeds 50. Example: a 60-character name with note "AB" becomes 45 + 1 + 2 =
		/// 48 characters.
		/// </summary>
		private void dgSifar_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			cijenaArtikla = dgSifar.SelectedCells[4].Value.ToString();
			if (dgSifar.SelectedCells[3].Value.ToString() == "")
			{
				if (txtNapNaz.Text != "")
				{
					nazivArtikla = dgSifar.SelectedCells[2].Value.ToString().Substring(0, Math.Min(dgSifar.SelectedCells[2].Value.ToString().Length, 45)) + "-" + txtNapNaz.Text;
				}
				else
				{
					nazivArtikla = dgSifar.SelectedCells[2].Value.ToString().Substring(0, Math.Min(dgSifar.SelectedCells[2].Value.ToString().Length, 50));
				}
			} // if
			else
			{
				if (txtNapNaz.Text != "")
				{
					nazivArtikla = dgSifar.SelectedCells[3].Value.ToString().Substring(0, Math.Min(dgSifar.SelectedCells[3].Value.ToString().Length, 45)) + "-" + txtNapNaz.Text;
				}
				else
				{
					nazivArtikla = dgSifar.SelectedCells[3].Value.ToString().Substring(0, Math.Min(dgSifar.SelectedCells[3].Value.ToString().Length, 50));
				}
			} // else

			try
			{
				kon.Open();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška: " + ule.Message);
			} // connection open try
			try
			{
				// A row matching item code, order, store and name has its quantity raised by
				// exactly 1 whatever txtKolic holds. Otherwise a new row gets the txtKolic
				// quantity, a fixed DatumIsp and the price in isporuceno. The same item with a
				// different note therefore becomes a separate row.
				SqlCommand cmd2 = new SqlCommand("if exists (select siframat from MNarKupS where siframat = @sifraMat and broj = @broj and brojsklad = @brojSklad and naziv = @naziv) update MNarKupS set količina = količina + 1 where siframat = @sifraMat and broj = @broj and brojsklad = @brojSklad and naziv = @naziv else insert into MNarKupS (BrojPoduzeca, Broj, GodinaKnj, BrojSklad, SifraMat, Količina, DatumIsp, Operater, Naziv, isporuceno) values (1, @broj, " + DateTime.Now.Year.ToString() + ", @brojSklad, @sifraMat, @kolicina, '2000-01-01', @operater, convert(nvarchar(50), @naziv), @cijena)", kon);
				cmd2.Parameters.AddWithValue("@sifraMat", dgSifar.SelectedCells[0].Value.ToString());
				cmd2.Parameters.AddWithValue("@broj", lblBrojDok.Text);
				cmd2.Parameters.AddWithValue("@brojSklad", brojSkladista);
				cmd2.Parameters.AddWithValue("@naziv", nazivArtikla);
				cmd2.Parameters.AddWithValue("@kolicina", txtKolic.Text);
				cmd2.Parameters.AddWithValue("@operater", operater);
				// Turns a price such as "12,50" into "12.50" before it is passed.
				cmd2.Parameters.AddWithValue("@cijena", cijenaArtikla.Replace(",", "."));
				cmd2.ExecuteNonQuery();
			}
			catch (Exception ie) { MessageBox.Show(ie.Message); } // catch 
			try { kon.Close(); }
			catch (Exception ule) { MessageBox.Show(ule.Message); } // connection close try
			// The note is cleared so it does not carry over to the next item, and focus moves to
			// the quantity box so a new quantity plus Enter can be applied through btnIzmjeni.
			txtNapNaz.Text = "";
			osvjeziStavke();
			txtKolic.Focus();
		} // dgSifar_CellDoubleClick
		
		/// <summary>
		/// Loads the rows of the current store and lblBrojDok number into a temporary table,
		/// returns them newest first by RedniBroj and drops the table, all in one batch. The grid
		/// columns are Oznaka, BarCode, Naziv, Količina, Cijena and Iznos. It is public and is
		/// rerun after every insert, change, delete and rabat change.
		/// </summary>
		public void osvjeziStavke()
		{
			SqlCommand cmd = new SqlCommand("select mnarkups.rednibroj, mnarkups.siframat as Oznaka, BarCode, Naziv, convert(integer, mnarkups.Količina) as Količina, cast(isnull(Isporuceno, 0) as numeric(10,2)) as Cijena, isnull(mnarkups.količina * Isporuceno, 0) as Iznos into #sasa from mnarkups join sifmat on mnarkups.siframat=sifmat.šiframat where mnarkups.brojsklad = @brojSklad and broj = @broj select Oznaka, BarCode, Naziv, Količina, Cijena, Iznos from #sasa order by RedniBroj desc DROP TABLE #sasa", kon);
			cmd.Parameters.AddWithValue("@brojSklad", brojSkladista);
			cmd.Parameters.AddWithValue("@broj", lblBrojDok.Text);
			try
			{
				kon.Open();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška spajanja: " + ule.Message);
			} // connection open try
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				System.Data.DataTable dt = new System.Data.DataTable();
				da.Fill(dt);
				dgSpisak.DataSource = dt;
			}
			catch (Exception ie)
			{
				MessageBox.Show("Greška Query: " + ie.Message);
			}
			try
			{
				kon.Close();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška prekida: " + ule.Message);
			} // connection close try
			// Sums column 5 (Iznos, which is never null), applies rabat and then adds 17%.
			// Example: 200 with rabat 10 gives 180, then 210.60. The format "00.00" always prints
			// at least two integer digits, so 5.3 shows as "05.30".
			decimal cijena = 0;
			for (int i = 0; i < dgSpisak.Rows.Count; i++)
			{
				cijena = cijena + Convert.ToDecimal(dgSpisak.Rows[i].Cells[5].Value);
			}
			cijenaBezPDV = (cijena * (100 - txtRabat.Value)) / 100;
			zadnjaCijena = (cijenaBezPDV * 117) / 100;
			lblBrStav.Text = "Broj stavki: " + dgSpisak.Rows.Count.ToString();
			lblIznos.Text = "Ukupan iznos ~ " + zadnjaCijena.ToString("00.00") + " KM";
		}

		/// <summary>
		/// Enter searches for item names that contain the typed text; empty text matches every
		/// item. Because of the left join, items without a stock row show Stanje 0, and items with
		/// several stock rows appear more than once.
		/// </summary>
		private void txtNaziv_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				SqlCommand cmd = new SqlCommand("select šiframat as Oznaka, BarCode, nazivmat as Naziv, oznaka1 as Artikal, isnull(cijena, cijenamat) as Cijena, isnull(convert(integer, količina), 0) as Stanje from sifmat left outer join mstanjes on sifmat.šiframat=mstanjes.siframat where nazivmat like '%' + @naziv + '%'", kon);
				cmd.Parameters.AddWithValue("@naziv", txtNaziv.Text);
				try
				{
					kon.Open();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška spajanja: " + ule.Message);
				} // connection open try
				try
				{
					SqlDataAdapter da = new SqlDataAdapter(cmd);
					System.Data.DataTable dt = new System.Data.DataTable();
					da.Fill(dt);
					dgSifar.DataSource = dt;
				}
				catch (Exception ie)
				{
					MessageBox.Show("Greška Query: " + ie.Message);
				}
				try
				{
					kon.Close();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška prekida: " + ule.Message);
				} // connection close try
				// DataView formatting
				dgSifar.Columns[0].Width = 90;
				dgSifar.Columns[1].Width = 90;
				dgSifar.Columns[2].Width = 280;
				dgSifar.Columns[3].Width = 140;
				dgSifar.Columns[4].Width = 50;
				dgSifar.Columns[5].Width = 50;
			}
		}

		/// <summary>
		/// With the box checked, barcodes are searched in sifmat first; only if no barcode there
		/// contains the text is the extra barcode table sifmatbc searched. Without the check, the
		/// item code is searched. Both are substring matches, so "12" also finds "3120".
		/// </summary>
		private void txtSifraBC_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				SqlCommand cmd;
				if (cbSifraBC.Checked)
				{
					cmd = new SqlCommand("if exists (select šiframat as Oznaka, BarCode, nazivmat as Naziv, cijenamat as Cijena from sifmat where barcode like '%' + @sifraBC + '%') select šiframat as Oznaka, BarCode, nazivmat as Naziv, oznaka1 as Artikal, isnull(cijena, cijenamat) as Cijena, isnull(convert(integer, količina), 0) as Stanje from sifmat left outer join mstanjes on sifmat.šiframat=mstanjes.siframat where barcode like '%' + @sifraBC + '%' else select sifmat.šiframat as Oznaka, sifmatbc.BarCode as BarCode, nazivmat as Naziv, oznaka1 as Artikal, isnull(cijena, cijenamat) as Cijena, isnull(convert(integer, količina), 0) as Stanje from sifmatbc join sifmat on sifmat.šiframat=sifmatbc.šiframat left outer join mstanjes on sifmat.šiframat=mstanjes.siframat where sifmatbc.barcode like '%' + @sifraBC + '%'", kon);
				}
				else
				{
					cmd = new SqlCommand("select šiframat as Oznaka, BarCode, nazivmat as Naziv, oznaka1 as Artikal, isnull(cijena, cijenamat) as Cijena, isnull(convert(integer, količina), 0) as Stanje from sifmat left outer join mstanjes on sifmat.šiframat=mstanjes.siframat where šiframat like '%' + @sifraBC + '%'", kon);
				}
				cmd.Parameters.AddWithValue("@sifraBC", txtSifraBC.Text);
				
				try
				{
					kon.Open();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška spajanja: " + ule.Message);
				} // connection open try
				try
				{
					SqlDataAdapter da = new SqlDataAdapter(cmd);
					System.Data.DataTable dt = new System.Data.DataTable();
					da.Fill(dt);
					dgSifar.DataSource = dt;
				}
				catch (Exception ie)
				{
					MessageBox.Show("Greška Query: " + ie.Message);
				}
				try
				{
					kon.Close();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška prekida: " + ule.Message);
				} // connection close try
				// DataView formatting
				dgSifar.Columns[0].Width = 90;
				dgSifar.Columns[1].Width = 90;
				dgSifar.Columns[2].Width = 280;
				dgSifar.Columns[3].Width = 140;
				dgSifar.Columns[4].Width = 50;
				dgSifar.Columns[5].Width = 50;
			}
		}

		/// <summary>
		/// Letters and punctuation are swallowed. Digits, symbols such as '+', spaces and control
		/// keys pass through. Enter creates the order through btnNapravi.
		/// </summary>
		private void txtSifra_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsLetter(e.KeyChar) | Char.IsPunctuation(e.KeyChar))
			{
				e.Handled = true;
			}
			if (e.KeyChar == (char)Keys.Enter)
				btnNapravi.PerformClick();
		}

		/// <summary>
		/// Same filter for the quantity box; Enter applies the quantity to the selected row through
		/// btnIzmjeni.
		/// </summary>
		private void txtKolic_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsLetter(e.KeyChar) | Char.IsPunctuation(e.KeyChar))
			{
				e.Handled = true;
			}
			if (e.KeyChar == (char)Keys.Enter)
				btnIzmjeni.PerformClick();
		}

		/// <summary>
		/// Sets the quantity of the selected dgSpisak row. Rows are matched on item code (cell 0)
		/// and name (cell 2) together with store and number, so rows of the same item with
		/// different notes are changed separately. The quantity box is then reset to "1".
		/// </summary>
		private void btnIzmjeni_Click(object sender, EventArgs e)
		{
			if (dgSpisak.Rows.Count != 0)
			{
				try
				{
					kon.Open();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška: " + ule.Message);
				} // connection open try
				try
				{
					SqlCommand cmd4 = new SqlCommand("update MNarKups set količina = @kolicina where siframat = @sifraMat and brojsklad = @brojSklad and broj = @broj and naziv = @naziv", kon);
					cmd4.Parameters.AddWithValue("@kolicina", txtKolic.Text);
					cmd4.Parameters.AddWithValue("@sifraMat", dgSpisak.SelectedCells[0].Value.ToString());
					cmd4.Parameters.AddWithValue("@brojSklad", brojSkladista);
					cmd4.Parameters.AddWithValue("@broj", lblBrojDok.Text);
					cmd4.Parameters.AddWithValue("@naziv", dgSpisak.SelectedCells[2].Value.ToString());
					cmd4.ExecuteNonQuery();
				} // try
				catch (Exception ie) { MessageBox.Show(ie.Message); } // catch 
				try
				{
					kon.Close();
				}
				catch (Exception ule)
				{
					MessageBox.Show(ule.Message);
				} // connection close try
				osvjeziStavke();

				txtKolic.Text = "1";
			}
		}

		/// <summary>
		/// After confirmation, deletes every row of this order that shares the selected item code
		/// and name. It also runs from the Delete key in dgSpisak.
		/// </summary>
		private void btnObrisi_Click(object sender, EventArgs e)
		{
			if (dgSpisak.Rows.Count != 0)
			{
				DialogResult res = MessageBox.Show("Jeste li sigurni da zelite obrisati stavku?", "Upozorenje", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (res == DialogResult.Yes)
				{
					try
					{
						kon.Open();
					}
					catch (Exception ule)
					{
						MessageBox.Show("Greška: " + ule.Message);
					} // connection open try
					try
					{
						SqlCommand cmd3 = new SqlCommand("delete from mnarkups where brojsklad = @brojSklad and broj = @broj and siframat = @sifraMat and naziv = @naziv", kon);
						cmd3.Parameters.AddWithValue("@brojSklad", brojSkladista);
						cmd3.Parameters.AddWithValue("@broj", lblBrojDok.Text);
						cmd3.Parameters.AddWithValue("@sifraMat", dgSpisak.SelectedCells[0].Value.ToString());
						cmd3.Parameters.AddWithValue("@naziv", dgSpisak.SelectedCells[2].Value.ToString());
						cmd3.ExecuteNonQuery();
					} // try
					catch (Exception ie) { MessageBox.Show(ie.Message); } // catch 
					try
					{
						kon.Close();
					}
					catch (Exception ule)
					{
						MessageBox.Show(ule.Message);
					} // connection close try
					osvjeziStavke();
				}
			}
		}

		/// <summary>
		/// After confirmation, note and payment are first written to the local header so the copy
		/// carries them. A ping then checks CentralniServer, and IPAddress.Parse needs that setting
		/// to be a numeric address. Header and items are copied in one kon2 transaction, and only
		/// when both counts come back is the order marked sent locally and the window closed.
		/// </summary>
		private void btnPosalji_Click(object sender, EventArgs e)
		{
			DialogResult result = MessageBox.Show("Jeste li sigurni da želite poslati narudžbu u Centralu?","Pitanje",MessageBoxButtons.YesNo,MessageBoxIcon.Question);

			if (result == DialogResult.Yes)
			{
				SqlCommand cmd = new SqlCommand("update mnarkup set tnakraju = @napomena where brojsklad = @brojSklad and broj = @broj", kon);
				cmd.Parameters.AddWithValue("@napomena", txtNapomena.Text);
				cmd.Parameters.AddWithValue("@brojSklad", brojSkladista);
				cmd.Parameters.AddWithValue("@broj", lblBrojDok.Text);
				SqlCommand cmd1 = new SqlCommand("update mnarkup set opis2 = @placanje where brojsklad = @brojSklad and broj = @broj", kon);
				cmd1.Parameters.AddWithValue("@placanje", tsPlacanje.Text);
				cmd1.Parameters.AddWithValue("@brojSklad", brojSkladista);
				cmd1.Parameters.AddWithValue("@broj", lblBrojDok.Text);

				try
				{
					kon.Open();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška: " + ule.Message);
				} // connection open try
				try
				{
					cmd.ExecuteNonQuery();
					cmd1.ExecuteNonQuery();
				} // update
				catch (Exception ie) { MessageBox.Show("Greška updateNapomena: " + ie.Message); } // catch 
				try
				{
					kon.Close();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška: " + ule.Message);
				} // connection close try

				System.Net.NetworkInformation.Ping s = new System.Net.NetworkInformation.Ping();
				System.Net.NetworkInformation.PingReply r = s.Send(System.Net.IPAddress.Parse(Properties.Settings.Default.CentralniServer));
				if (r.Status == System.Net.NetworkInformation.IPStatus.Success)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					try
					{
						kon2.Open();
					}
					catch (Exception ule)
					{
						MessageBox.Show("Greška: " + ule.Message);
					} // connection open try
					try
					{
						SqlTransaction transakcija = kon2.BeginTransaction();
						// Doubling ']' keeps IPAdresa a single bracketed identifier. The header
						// copy uses select *, so the local and central header tables must have the
						// same column layout.
						SqlCommand cmd2 = new SqlCommand("insert into mnarkup select * from [" + IPAdresa.Replace("]", "]]") + "].belrovoNar.dbo.mnarkup where brojsklad = @brojSklad and broj = @broj", kon2, transakcija);
						cmd2.Parameters.AddWithValue("@brojSklad", brojSkladista);
						cmd2.Parameters.AddWithValue("@broj", lblBrojDok.Text);
						// The item copy lists twelve columns by name; the central table must
						// accept them in that order.
						SqlCommand cmd3 = new SqlCommand("insert into mnarkups select brojpoduzeca, broj, godinaknj, brojsklad, siframat, količina, datumisp, operater, proknjizen, storniran, naziv, isporuceno from [" + IPAdresa.Replace("]", "]]") + "].belrovoNar.dbo.mnarkups where brojsklad = @brojSklad and broj = @broj", kon2, transakcija);
						cmd3.Parameters.AddWithValue("@brojSklad", brojSkladista);
						cmd3.Parameters.AddWithValue("@broj", lblBrojDok.Text);
						rezultatKverija = cmd2.ExecuteNonQuery().ToString();
						rezultatKverija2 = cmd3.ExecuteNonQuery().ToString();
						transakcija.Commit();
					} // try
					catch (Exception ie) { rezultatKverija = rezultatKverija2 = null; MessageBox.Show("Greška: " + ie.Message); } // catch 
					try
					{
						kon2.Close();
					}
					catch (Exception ule)
					{
						MessageBox.Show(ule.Message);
					} // connection close try
					// The non-short-circuit '|' evaluates both sides; a null in either count means
					// the transfer is treated as failed.
					if (rezultatKverija == null | rezultatKverija2 == null) {
						MessageBox.Show("Nije poslana");
					} // if
					else
					{
						//OznaciPoslanim
						try
						{
							kon.Open();
						}
						catch (Exception ule)
						{
							MessageBox.Show("Greška: " + ule.Message);
						} // connection open try
						try
						{
							// OznaciPoslanim runs only while kon is open, so it is placed between
							// the Open and Close steps.
							OznaciPoslanim();
						}
						catch (Exception ule)
						{
							MessageBox.Show(ule.Message);
						}
						try
						{
							kon.Close();
						}
						catch (Exception ule)
						{
							MessageBox.Show(ule.Message);
						} // connection close try
						MessageBox.Show("Poslana " + rezultatKverija + " narudžba sa " + rezultatKverija2 + " stavki!");
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						// Looks up the form by its Name and expects a form named Narudzbe to be
						// open. Close then also triggers Nova_FormClosing and Nova_FormClosed,
						// which write note and payment again and refresh Narudzbe a second time.
						Narudzbe n = (Narudzbe)Application.OpenForms["Narudzbe"];
						n.btnSve.PerformClick();
						this.Close();
					} // else
				}
				else
				{
					// The ping did not succeed, so nothing is copied and the order stays unsent
					// and open for another try.
					MessageBox.Show("1. Provjerite da li imate internet konekciju! \n2. Provjerite da li je Belrovo konekcija pokrenuta! \n3. Moguće je da je Centralni Server ostao bez interneta! \n\n Pokušajte ponovo...", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

			} // if - yesno 
		}
		private void btnKupci_Click(object sender, EventArgs e)
		{
			Kupci Kupci = new Kupci();
			// Shown modally with this form as owner, so this window waits until Kupci closes.
			Kupci.ShowDialog(this);
		}

		/// <summary>
		/// Ignores the event's row and column and uses cell 0 of the current selection as the
		/// manufacturer code, which is also how Nova_Load reaches it.
		/// </summary>
		private void dgProiz_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SqlCommand cmd = new SqlCommand("select šiframat as Oznaka, BarCode, nazivmat as Naziv, oznaka1 as Artikal, isnull(cijena, cijenamat) as Cijena, isnull(convert(integer, količina), 0) as Stanje from sifmat left outer join mstanjes on sifmat.šiframat=mstanjes.siframat where proizvođač = @proizvodjac", kon);
			cmd.Parameters.AddWithValue("@proizvodjac", dgProiz.SelectedCells[0].Value.ToString());
			try
			{
				kon.Open();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška spajanja: " + ule.Message);
			} // connection open try
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				System.Data.DataTable dt = new System.Data.DataTable();
				da.Fill(dt);
				dgSifar.DataSource = dt;
			}
			catch (Exception ie)
			{
				MessageBox.Show("Greška Query: " + ie.Message);
			}
			try
			{
				kon.Close();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška prekida: " + ule.Message);
			} // connection close try
			// DataView formatting
			dgSifar.Columns[0].Width = 90;
			dgSifar.Columns[1].Width = 90;
			dgSifar.Columns[2].Width = 280;
			dgSifar.Columns[3].Width = 140;
			dgSifar.Columns[4].Width = 50;
			dgSifar.Columns[5].Width = 50;
		}

		private void btnSve_Click(object sender, EventArgs e)
		{
			// Lists every item ordered by code, with the same six columns as the other searches.
			SqlCommand cmd = new SqlCommand("select šiframat as Oznaka, BarCode, nazivmat as Naziv, oznaka1 as Artikal, isnull(cijena, cijenamat) as Cijena, isnull(convert(integer, količina), 0) as Stanje from sifmat left outer join mstanjes on sifmat.šiframat=mstanjes.siframat order by šiframat", kon);

			try
			{
				kon.Open();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška spajanja: " + ule.Message);
			} // connection open try
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				System.Data.DataTable dt = new System.Data.DataTable();
				da.Fill(dt);
				dgSifar.DataSource = dt;
			}
			catch (Exception ie)
			{
				MessageBox.Show("Greška Query: " + ie.Message);
			}
			try
			{
				kon.Close();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška prekida: " + ule.Message);
			} // connection close try
			// DataView formatting
			dgSifar.Columns[0].Width = 90;
			dgSifar.Columns[1].Width = 90;
			dgSifar.Columns[2].Width = 280;
			dgSifar.Columns[3].Width = 140;
			dgSifar.Columns[4].Width = 50;
			dgSifar.Columns[5].Width = 50;
		}

		/// <summary>
		/// Runs after every close path: it refreshes the Narudzbe list and unbinds its item grid.
		/// </summary>
		private void Nova_FormClosed(object sender, FormClosedEventArgs e)
		{
			Narudzbe n = (Narudzbe)Application.OpenForms["Narudzbe"];
			n.btnSve.PerformClick();
			n.dgStavke.DataSource = null;
		}

		/// <summary>
		/// Writes dgSpisak to a semicolon-separated file in the system ANSI code page, named from
		/// the party code and today's short date. Append mode adds another header and more rows to
		/// a file that already has the same name. The file is then mailed over SMTP on port 587
		/// with SSL and the MailLozinka password.
		/// </summary>
		private void btnExport_Click(object sender, EventArgs e)
		{
			DialogResult res = MessageBox.Show("Jeste li sigurni da narudžbu želite poslati na Mail?", "Upozorenje", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (res == DialogResult.Yes)
			{
				System.IO.StreamWriter strOutput = new System.IO.StreamWriter("C:/Narudzba " + txtSifra.Text + "  " + DateTime.Now.ToShortDateString() + ".csv", true, System.Text.Encoding.Default);
				string sHeaders = "";
				// ColumnCount - 1 is the last index, so a grid without columns writes an empty
				// header line.
				int iColCount = dgSpisak.ColumnCount - 1;
				if (iColCount >= 0)
				{
					sHeaders = dgSpisak.Columns[0].HeaderText;
				}
				for (int i = 1; i <= iColCount; i++)
				{
					sHeaders = sHeaders + ";" + dgSpisak.Columns[i].HeaderText;
				}
				strOutput.WriteLine(sHeaders);
				for (int iRow = 0; iRow < dgSpisak.Rows.Count; iRow++)
				{
					string sOutputRow = "";
					for (int iCol = 0; iCol < dgSpisak.Rows[iRow].Cells.Count; iCol++)
					{
						if (sOutputRow == "")
						{
							sOutputRow = dgSpisak.Rows[iRow].Cells[iCol].Value.ToString();
						}
						else
						{
							sOutputRow = sOutputRow + ";" + dgSpisak.Rows[iRow].Cells[iCol].Value.ToString();
						}
					}

					strOutput.WriteLine(sOutputRow);
				}
				strOutput.Dispose();
				strOutput.Close();

				//Kreiramo E-mail
				greskaMail = "prazna";
				System.Net.Mail.MailMessage m = null;
				try
				{
					//mail, za koga, predmet, sadržaj
					m = new System.Net.Mail.MailMessage("narudzbe@sender.example", "centrala@orders.example", "Narudzba za kupca.", "Ne mogu poslati narudžbu u bazu pa vam je šaljem preko maila...");
					//prilog - privitak
					System.Net.Mail.Attachment data = new System.Net.Mail.Attachment("C:/Narudzba " + txtSifra.Text + "  " + DateTime.Now.ToShortDateString() + ".csv");
					
					System.Net.NetworkCredential kredencijali = new System.Net.NetworkCredential("narudzbe@sender.example", System.Configuration.ConfigurationManager.AppSettings["MailLozinka"]);
					System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(Properties.Settings.Default.SmtpServer, 587);
					m.Attachments.Add(data);
					smtp.UseDefaultCredentials = false;
					smtp.Credentials = kredencijali;
					smtp.EnableSsl = true;
					// greskaMail keeps "prazna" only when Send returned without throwing; the
					// finally block branches on that value.
					smtp.Send(m);
					smtp.Dispose();
				}
				catch (Exception ule)
				{
					greskaMail = ule.ToString();
					MessageBox.Show(ule.Message);
				}
				finally
				{
					if (m != null) m.Dispose(); // also releases the attached file
					if (greskaMail != "prazna")
					{
						MessageBox.Show("Poruka nije poslana, pokušajte ponovo!");
					} // if
					else
					{
						MessageBox.Show("Poruka poslana na Mail!");
						//OznaciPoslanim
						try
						{
							kon.Open();
						}
						catch (Exception ule)
						{
							MessageBox.Show("Greška: " + ule.Message);
						} // connection open try
						try
						{
							OznaciPoslanim();
						}
						catch (Exception ule)
						{
							MessageBox.Show(ule.Message);
						}
						try
						{
							kon.Close();
						}
						catch (Exception ule)
						{
							MessageBox.Show("Greška: " + ule.Message);
						} // connection close try
						// File.Delete does not throw when the file is already gone, so the second
						// delete after the finally block is harmless. The same delete also removes
						// the file after a failed send, so the next attempt starts fresh.
						System.IO.File.Delete("C:/Narudzba " + txtSifra.Text + "  " + DateTime.Now.ToShortDateString() + ".csv");
						Narudzbe n = (Narudzbe)Application.OpenForms["Narudzbe"];
						n.btnSve.PerformClick();
						this.Close();
					} // else
				}
				System.IO.File.Delete("C:/Narudzba " + txtSifra.Text + "  " + DateTime.Now.ToShortDateString() + ".csv");
			}
		}

		private void txtRabat_ValueChanged(object sender, EventArgs e)
		{
			// Rerunning osvjeziStavke also re-reads the rows before applying the new rabat. The
			// default NumericUpDown range of 0 to 100 keeps the factor 100 - rabat from going
			// negative.
			osvjeziStavke();
		}

		private void dgSpisak_KeyDown(object sender, KeyEventArgs e)
		{
			// The check for rows keeps Delete from opening the confirmation on an empty list.
			if (dgSpisak.Rows.Count != 0 && e.KeyCode == Keys.Delete)
			{
				btnObrisi.PerformClick();
			}
		}

		/// <summary>
		/// Expects kon to be open already, and its exceptions go to the caller's catch. It sets
		/// proknjizen = 1 on the items and Opis1 from 'NE' to 'DA' on the header of the current
		/// order.
		/// </summary>
		private void OznaciPoslanim()
		{
			SqlCommand cmd1 = new SqlCommand("update mnarkups set proknjizen = 1 where brojsklad = @brojSklad and broj = @broj", kon);
			cmd1.Parameters.AddWithValue("@brojSklad", brojSkladista);
			cmd1.Parameters.AddWithValue("@broj", lblBrojDok.Text);
			SqlCommand cmd = new SqlCommand("update mnarkup set opis1 = 'DA' where brojsklad = @brojSklad and broj = @broj", kon);
			cmd.Parameters.AddWithValue("@brojSklad", brojSkladista);
			cmd.Parameters.AddWithValue("@broj", lblBrojDok.Text);
			cmd1.ExecuteNonQuery();
			cmd.ExecuteNonQuery();
		}

		private void txtNapomena_Enter(object sender, EventArgs e)
		{
		}

		private void txtNapomena_Leave(object sender, EventArgs e)
		{
			// The tooltip shows the full note when it is wider than the box.
			txtNapomena.ToolTipText = txtNapomena.Text;
		}

		private void Nova_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The disabled create button marks that an order row exists. Only then are note and
			// payment saved, so they persist when the window closes without sending.
			if (btnNapravi.Enabled == false)
			{
				SqlCommand cmd = new SqlCommand("update mnarkup set tnakraju = @napomena where brojsklad = @brojSklad and broj = @broj", kon);
				cmd.Parameters.AddWithValue("@napomena", txtNapomena.Text);
				cmd.Parameters.AddWithValue("@brojSklad", brojSkladista);
				cmd.Parameters.AddWithValue("@broj", lblBrojDok.Text);
				SqlCommand cmd1 = new SqlCommand("update mnarkup set opis2 = @placanje where brojsklad = @brojSklad and broj = @broj", kon);
				cmd1.Parameters.AddWithValue("@placanje", tsPlacanje.Text);
				cmd1.Parameters.AddWithValue("@brojSklad", brojSkladista);
				cmd1.Parameters.AddWithValue("@broj", lblBrojDok.Text);

				try
				{
					kon.Open();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška: " + ule.Message);
				} // connection open try
				try
				{
					cmd.ExecuteNonQuery();
					cmd1.ExecuteNonQuery();
				} // update
				catch (Exception ie) { MessageBox.Show("Greška updateNapomena: " + ie.Message); } // catch 
				try
				{
					kon.Close();
				}
				catch (Exception ule)
				{
					MessageBox.Show("Greška: " + ule.Message);
				} // connection close try
			}
		}

		private void txtKolic_Leave(object sender, EventArgs e)
		{
			// Only an empty box and a plain "0" fall back to "1"; text such as "00" is kept.
			if (txtKolic.Text == "" || txtKolic.Text == "0")
			{
				txtKolic.Text = "1";
			}
		}

		/// <summary>
		/// Lists every item this party has ordered in any earlier order, grouped by item, barcode,
		/// Rok_Ozn2, stored name and price, with Stanje as the largest stock value. Here column 2
		/// is Rok_Ozn2 and column 3 is the stored row name, so a double-click reuses the stored
		/// name whenever it is not empty.
		/// </summary>
		private void btnAsort_Click(object sender, EventArgs e)
		{
			SqlCommand cmd = new SqlCommand("select mnarkups.SifraMat as Oznaka, barcode, Rok_Ozn2 as Naziv, Naziv as Artikal, isnull(cijena, cijenamat) as Cijena, max(isnull(convert(integer, mstanjes.količina), 0)) as Stanje from mnarkup join mnarkups on mnarkup.GodinaKnj=mnarkups.GodinaKnj and mnarkup.broj=mnarkups.broj and mnarkup.BrojSklad=mnarkups.BrojSklad join komitent on mnarkup.ŠifraKom=KOMITENT.SifKomit join sifmat on mnarkups.siframat=sifmat.šiframat left outer join mstanjes on mnarkups.SifraMat=mstanjes.SifraMat where ŠifraKom = @sifraKom group by mnarkups.SifraMat, barcode, Rok_Ozn2, naziv, isnull(cijena, cijenamat) order by mnarkups.SifraMat", kon);
			cmd.Parameters.AddWithValue("@sifraKom", txtSifra.Text);
			try
			{
				kon.Open();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška spajanja: " + ule.Message);
			} // connection open try
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				System.Data.DataTable dt = new System.Data.DataTable();
				da.Fill(dt);
				dgSifar.DataSource = dt;
			}
			catch (Exception ie)
			{
				MessageBox.Show("Greška Query: " + ie.Message);
			}
			try
			{
				kon.Close();
			}
			catch (Exception ule)
			{
				MessageBox.Show("Greška prekida: " + ule.Message);
			} // connection close try
			// DataView formatting
			dgSifar.Columns[2].Width = 40;
			dgSifar.Columns[3].Width = 390;
		}
	}
}
