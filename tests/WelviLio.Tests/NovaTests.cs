/*
 * Drives the order editor Nova through its controls and, by reflection, through its private
 * handlers, after a real login done by Okolina. Each test checks the grids and also the rows
 * written to the local belrovoNar database and the central BELROVO12 one. The demo data starts
 * with 17 headers in mnarkup, so the order a test makes is expected to get number 18. Otvori opens
 * the editor with the login's values, and Napravi also creates the header and adds items. Stavke
 * flattens the items grid into strings for comparison, and the collected message box texts in
 * Poruke are compared too.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace WelviLio.Tests
{
    public class NovaTests : Okolina
    {
        /// <summary>
        /// Set by Otvori so tests can later read the orders list, for example its dgZaglavlja grid,
        /// after the editor saves or sends.
        /// </summary>
        Narudzbe narudzbe;

        // The order editor as Narudzbe opens it, shown without a modal loop so that the test can work in it.
        Nova Otvori()
        {
            // Logging in leaves the Narudzbe window open, and Nova takes the warehouse, operator,
            // name and IP address from that window's private fields.
            narudzbe = Prijavi();
            var nova = new Nova(Polje<string>(narudzbe, "brojSkladista"), Polje<string>(narudzbe, "operater"), Polje<string>(narudzbe, "imeIpr"), Polje<string>(narudzbe, "IPAdresa"));
            nova.Show();
            return nova;
        }

        // A new order for the customer, with the articles added by double click, each with its quantity.
        Nova Napravi(string kupac, params string[] artikliIKolicine)
        {
            var nova = Otvori();
            nova.txtSifra.Text = kupac;
            nova.btnNapravi.PerformClick();
            // Lists every article first, so any code in the pairs can be found whatever the first
            // producer's list shows.
            Pozovi(nova, "btnSve_Click", null, null);
            var sifar = Polje<DataGridView>(nova, "dgSifar");
            // artikliIKolicine comes in pairs of article code then quantity, so an odd count fails
            // at i + 1; Napravi("101", "1001", "3", "1003", "2") adds 1001 with 3 and 1003 with 2.
            for (int i = 0; i < artikliIKolicine.Length; i += 2)
            {
                // Single fails if the code is missing or listed twice; the handler works from the
                // current cell and txtKolic, so both are set before it is invoked with null sender
                // and args.
                sifar.CurrentCell = sifar.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.Equals(artikliIKolicine[i])).Cells[0];
                nova.txtKolic.Text = artikliIKolicine[i + 1];
                Pozovi(nova, "dgSifar_CellDoubleClick", null, null);
            }
            // Drops the creation message and any others, so tests compare only what follows.
            Poruke.Clear();
            return nova;
        }

        /// <summary>
        /// Builds code/name/quantity/price from cells 0, 2, 3 and 4, skipping cell 1; newer lines
        /// come first, as "1003/Sok jabuka 1l/2/2,2" before 1001.
        /// </summary>
        static string[] Stavke(Nova nova)
        {
            return nova.dgSpisak.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "/" + r.Cells[2].Value + "/" + r.Cells[3].Value + "/" + r.Cells[4].Value).ToArray();
        }

        [Test]
        public void OtvaranjeNabrajaProizvodaceIArtiklePrvog()
        {
            var nova = Otvori();
            Assert.That(Stupac(Polje<DataGridView>(nova, "dgProiz"), 1), Is.EqualTo(new[] { "Kraš", "Vitinka", "Zlatna kava" }));
            // Only the first producer's articles are listed; the second producer gives 1003 and
            // 1004 in the search test.
            Assert.That(Stupac(Polje<DataGridView>(nova, "dgSifar"), 0), Is.EqualTo(new[] { "1001", "1002" }));
        }

        [Test]
        public void SifraKupcaPrikazujeKupcaOdbijaSlovaAEnterPraviNarudzbu()
        {
            var nova = Otvori();
            // Setting Text alone fires the change handler that looks the customer up for the
            // status label.
            nova.txtSifra.Text = "101";
            Assert.That(Polje<ToolStripStatusLabel>(nova, "lblStatus").Text, Is.EqualTo("Kupac: Trgovina Sunce Grad: Sarajevo"));
            var slovo = new KeyPressEventArgs('x');
            // OnKeyPress is the protected TextBox method that raises KeyPress, so the form's
            // handler sees the key; a letter comes back Handled, that is refused.
            Pozovi(nova.txtSifra, "OnKeyPress", slovo);
            Assert.That(slovo.Handled, Is.True);
            // Enter in the customer box creates the order just as the button does.
            Pozovi(nova.txtSifra, "OnKeyPress", new KeyPressEventArgs('\r'));
            Assert.That(nova.lblBrojDok.Text, Is.EqualTo("18"));
            Assert.That(Poruke, Is.EqualTo(new[] { "Napravljena 1 narudžba" }));
        }

        [Test]
        public void NapraviZaPoznatogKupcaPraviZaglavljeAZaNepoznatogNista()
        {
            var nova = Otvori();
            nova.txtSifra.Text = "999";
            // An unknown customer writes no header, and the item panel stays disabled with the 17
            // demo headers unchanged.
            nova.btnNapravi.PerformClick();
            Assert.That(nova.panel1.Enabled, Is.False);
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkup").Rows[0][0], Is.EqualTo(17));

            nova.txtSifra.Text = "105";
            nova.tsPlacanje.Text = "Diskontno";
            nova.txtNapomena.Text = "Brzo";
            // A known customer gets a stored header, and the editor locks the customer fields and
            // enables both panels.
            nova.btnNapravi.PerformClick();
            Assert.That(Poruke, Is.EqualTo(new[] { "Napravljena 1 narudžba" }));
            Assert.That(new[] { nova.lblBrojDok.Text }, Is.EqualTo(new[] { "18" }));
            Assert.That(nova.panel1.Enabled && nova.panel2.Enabled && !nova.btnNapravi.Enabled && !nova.txtSifra.Enabled, Is.True);
            // Warehouse 2 comes from the login's preselected salesperson; opis1 starts as "NE" and
            // sending turns it to "DA", opis2 holds the payment and tnakraju the remark.
            var red = Upit("belrovoNar", "select brojsklad, šifrakom, datum, opis1, opis2, tnakraju from mnarkup where broj = 18").Rows[0];
            Assert.That(red.ItemArray, Is.EqualTo(new object[] { 2, 105, DateTime.Today, "NE", "Diskontno", "Brzo" }));
        }

        [Test]
        public void ArtikliSeNalazePoNazivuSifriBarkoduProizvodacuSviIAsortimanu()
        {
            var nova = Otvori();
            var sifar = Polje<DataGridView>(nova, "dgSifar");
            nova.txtNaziv.Text = "čokolada";
            // The name search ignores case, so "čokolada" finds "Čokolada mliječna"; the join
            // shows every cell, including an empty one and stock 80 at the end.
            Pozovi(nova, "txtNaziv_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.That(sifar.Rows.Cast<DataGridViewRow>().Select(r => string.Join("/", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))), Is.EqualTo(new[] { "1002/3870001000028/Čokolada mliječna 100g//1,75/80" }));
            // A code prefix "100" matches all six articles.
            nova.txtSifraBC.Text = "100";
            Pozovi(nova, "txtSifraBC_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.That(Stupac(sifar, 0), Is.EqualTo(new[] { "1001", "1002", "1003", "1004", "1005", "1006" }));
            Assert.That(Stupac(sifar, 3)[2] + "/" + Stupac(sifar, 4)[3] + "/" + Stupac(sifar, 5)[3], Is.EqualTo("Sok jabuka 1l/0,9/0"));
            // With the checkbox on, the same box searches barcodes, and a partial barcode is
            // enough.
            Polje<CheckBox>(nova, "cbSifraBC").Checked = true;
            nova.txtSifraBC.Text = "000035";
            Pozovi(nova, "txtSifraBC_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.That(Stupac(sifar, 0), Is.EqualTo(new[] { "1003" }));
            nova.txtSifraBC.Text = "9990011";
            Pozovi(nova, "txtSifraBC_KeyDown", null, new KeyEventArgs(Keys.Enter));
            // The matched barcode is shown in column 1 next to the article code.
            Assert.That(Stupac(sifar, 0).Concat(Stupac(sifar, 1)), Is.EqualTo(new[] { "1001", "3870009990011" }));
            var proiz = Polje<DataGridView>(nova, "dgProiz");
            // CellClick works from the current cell, so that cell is moved to the second producer
            // before the handler runs.
            proiz.CurrentCell = proiz.Rows[1].Cells[0];
            Pozovi(nova, "dgProiz_CellClick", null, new DataGridViewCellEventArgs(0, 1));
            Assert.That(Stupac(sifar, 0), Is.EqualTo(new[] { "1003", "1004" }));
            // btnSve drops any filter and goes back to all six articles.
            Pozovi(nova, "btnSve_Click", null, null);
            Assert.That(sifar.Rows.Count, Is.EqualTo(6));
            nova.txtSifra.Text = "102";
            // The assortment depends on the customer: 102 gets four articles, and column 5 gives
            // their stock, where 120 for 1001 matches mstanjes.
            Pozovi(nova, "btnAsort_Click", null, null);
            Assert.That(Stupac(sifar, 0).Concat(Stupac(sifar, 5)), Is.EqualTo(new object[] { "1001", "1002", "1003", "1005", 120, 80, 60, 30 }));
        }

        [Test]
        public void DvoklikDodajeArtiklSCijenomAPonovoPovecavaKolicinu()
        {
            // 1001 is added first with 3 and 1003 with 2, and the newer line goes on top.
            var nova = Napravi("101", "1001", "3", "1003", "2");
            Assert.That(Stavke(nova), Is.EqualTo(new[] { "1003/Sok jabuka 1l/2/2,2", "1001/Keks Domaćica 300g/3/2,45" }));
            var sifar = Polje<DataGridView>(nova, "dgSifar");
            sifar.CurrentCell = sifar.Rows[0].Cells[0];
            // Double clicking an article already on the order raises its line from 3 to 4 instead
            // of adding a row.
            Pozovi(nova, "dgSifar_CellDoubleClick", null, null);
            nova.txtKolic.Text = "1";
            nova.txtNapNaz.Text = "POKL";
            // A note in txtNapNaz makes a separate line whose name gets "-POKL" appended, even for
            // the same article.
            Pozovi(nova, "dgSifar_CellDoubleClick", null, null);
            Assert.That(Stavke(nova), Is.EqualTo(new[] { "1001/Keks Domaćica 300g-POKL/1/2,45", "1003/Sok jabuka 1l/2/2,2", "1001/Keks Domaćica 300g/4/2,45" }));
        }

        [Test]
        public void StavkeSeMijenjajuIBrisu()
        {
            var nova = Napravi("101", "1001", "3", "1003", "2");
            nova.dgSpisak.CurrentCell = nova.dgSpisak.Rows[1].Cells[0];
            nova.txtKolic.Text = "7";
            // Row 1 is 1001, and Enter in the quantity box rewrites that line's quantity to 7.
            Pozovi(nova.txtKolic, "OnKeyPress", new KeyPressEventArgs('\r'));
            Assert.That(Stavke(nova), Is.EqualTo(new[] { "1003/Sok jabuka 1l/2/2,2", "1001/Keks Domaćica 300g/7/2,45" }));
            nova.txtKolic.Text = "0";
            // Leaving the box with 0 puts 1 back.
            Pozovi(nova, "txtKolic_Leave", null, null);
            Assert.That(nova.txtKolic.Text, Is.EqualTo("1"));
            nova.dgSpisak.CurrentCell = nova.dgSpisak.Rows[0].Cells[0];
            // Delete asks for confirmation, Okolina answers Yes by default, and 1003 is removed.
            Pozovi(nova, "dgSpisak_KeyDown", null, new KeyEventArgs(Keys.Delete));
            Assert.That(Poruke, Is.EqualTo(new[] { "Jeste li sigurni da zelite obrisati stavku?" }));
            Assert.That(Stavke(nova), Is.EqualTo(new[] { "1001/Keks Domaćica 300g/7/2,45" }));
        }

        [Test]
        public void UkupnoSRabatomIPDV()
        {
            var nova = Napravi("101", "1001", "2", "1005", "1");
            Assert.That(Polje<Label>(nova, "lblBrStav").Text, Is.EqualTo("Broj stavki: 2"));
            // The total is 11,00 KM before rabat.
            Assert.That(Polje<Label>(nova, "lblIznos").Text, Is.EqualTo("Ukupan iznos ~ 11,00 KM"));
            // Setting Value fires the change that recomputes: 11,00 × 0,9 = 9,90, printed with two
            // integer digits as 09,90.
            Polje<NumericUpDown>(nova, "txtRabat").Value = 10;
            Assert.That(Polje<Label>(nova, "lblIznos").Text, Is.EqualTo("Ukupan iznos ~ 09,90 KM"));
        }

        [Test]
        public void PosaljiNaServerSaljeNarudzbuIOznacujeJe()
        {
            var nova = Napravi("103", "1001", "2", "1005", "1");
            nova.txtNapomena.Text = "Do petka";
            // the items' table of the central server fails: the order's header does not stay there either
            Upit("BELROVO12", "alter table mnarkups rename to mnarkups_x");
            Polje<ToolStripButton>(nova, "btnPosalji").PerformClick();
            Assert.That(Poruke.Last(), Is.EqualTo("Nije poslana"));
            // The failed send leaves no header 18 on the central server either, so the later send
            // can insert it again.
            Assert.That(Upit("BELROVO12", "select count(*) from mnarkup where broj = 18").Rows[0][0], Is.EqualTo(0));
            Upit("BELROVO12", "alter table mnarkups_x rename to mnarkups");
            // With the table back, sending succeeds, disposes the editor and marks the local
            // header and both items as sent.
            Polje<ToolStripButton>(nova, "btnPosalji").PerformClick();
            Assert.That(Poruke.Last(), Is.EqualTo("Poslana 1 narudžba sa 2 stavki!"));
            Assert.That(nova.IsDisposed, Is.True);
            Assert.That(Upit("BELROVO12", "select šifrakom, tnakraju from mnarkup where broj = 18").Rows[0].ItemArray, Is.EqualTo(new object[] { 103, "Do petka" }));
            Assert.That(Upit("BELROVO12", "select count(*) from mnarkups where broj = 18").Rows[0][0], Is.EqualTo(2));
            Assert.That(Upit("belrovoNar", "select opis1 from mnarkup where broj = 18").Rows[0][0], Is.EqualTo("DA"));
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkups where broj = 18 and proknjizen = 1").Rows[0][0], Is.EqualTo(2));
            // The orders list is refreshed and shows "DA" in column 6 of its first row.
            Assert.That(Stupac(Polje<DataGridView>(narudzbe, "dgZaglavlja"), 6).First(), Is.EqualTo("DA"));
        }

        [Test]
        public void PosaljiNaMailSaljeCsvPrilogIOznacujeNarudzbu()
        {
            string posta = Path.Combine(Korijen, "run/mail");
            // Mail goes as .eml files into run/mail under the repository root, and counting first
            // lets the test find exactly one new file.
            int prije = Directory.GetFiles(posta, "*.eml").Length;
            var nova = Napravi("104", "1002", "5");
            Polje<ToolStripButton>(nova, "btnExport").PerformClick();
            // Two messages appear: the confirmation, answered Yes, then the success notice.
            Assert.That(Poruke, Is.EqualTo(new[] { "Jeste li sigurni da narudžbu želite poslati na Mail?", "Poruka poslana na Mail!" }));
            // The last name in sort order is taken as the new message.
            var poruka = Directory.GetFiles(posta, "*.eml").OrderBy(f => f).Last();
            Assert.That(Directory.GetFiles(posta, "*.eml").Length, Is.EqualTo(prije + 1));
            var tekst = File.ReadAllText(poruka);
            // The attachment body starts after the first blank line following the "Narudzba 104"
            // text and runs to the next boundary line starting with "--"; its base64 lines are
            // joined before decoding.
            var prilog = tekst.Substring(tekst.IndexOf("\r\n\r\n", tekst.IndexOf("Narudzba 104")) + 4);
            var csv = Encoding.UTF8.GetString(Convert.FromBase64String(prilog.Substring(0, prilog.IndexOf("\r\n--")).Replace("\r\n", "")));
            // The CSV is UTF-8, may start with a byte order mark, and is semicolon separated with
            // decimal commas; 5 × 1,75 gives 8,75.
            Assert.That(csv.TrimStart('\uFEFF').Replace("\r\n", "\n"), Is.EqualTo("Oznaka;BarCode;Naziv;Količina;Cijena;Iznos\n1002;3870001000028;Čokolada mliječna 100g;5;1,75;8,75\n"));
            Assert.That(Upit("belrovoNar", "select opis1 from mnarkup where broj = 18").Rows[0][0], Is.EqualTo("DA"));
            // Sending leaves no file behind in "C:".
            Assert.That(Directory.GetFiles("C:"), Is.Empty);
        }

        [Test]
        public void ZatvaranjeSpremaNapomenuIPlacanje()
        {
            var nova = Napravi("101", "1001", "1");
            nova.txtNapomena.Text = "Zvati prije";
            nova.tsPlacanje.Text = "Diskontno";
            // Closing the editor, without sending, writes the remark and payment into header 18,
            // and the orders list then shows 18 in its first row.
            nova.Close();
            Assert.That(Upit("belrovoNar", "select tnakraju, opis2 from mnarkup where broj = 18").Rows[0].ItemArray, Is.EqualTo(new object[] { "Zvati prije", "Diskontno" }));
            Assert.That(Stupac(Polje<DataGridView>(narudzbe, "dgZaglavlja"), 0).First(), Is.EqualTo(18));
        }
    }
}
