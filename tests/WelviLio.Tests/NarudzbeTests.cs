using System.Data;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace WelviLio.Tests
{
    public class NarudzbeTests : Okolina
    {
        /// <summary>
        /// Sets both the current cell and the row's selection, so the row counts as chosen either
        /// way. Single fails the test if the number is missing or listed twice.
        /// </summary>
        static void Odaberi(Narudzbe n, int broj)
        {
            var dg = Polje<DataGridView>(n, "dgZaglavlja");
            var red = dg.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[0].Value == broj);
            dg.CurrentCell = red.Cells[0];
            red.Selected = true;
        }

        [Test]
        public void OtvaranjePrikazujeZadnjih15NarudzbiSkladista()
        {
            var n = Prijavi();
            var dg = Polje<DataGridView>(n, "dgZaglavlja");
            // Range(3, 15) reversed gives 17 down to 3: the newest 15 orders of store 2, newest
            // first.
            Assert.That(Stupac(dg, 0), Is.EqualTo(Enumerable.Range(3, 15).Reverse().ToArray()));
            Assert.That(dg.Columns[3].HeaderText, Is.EqualTo("Kupac"));
            Assert.That(Polje<ToolStripStatusLabel>(n, "lblStatus").Text, Is.EqualTo("Operater: ana - Ana Anić ; Skladište: 2"));
        }

        [Test]
        public void SifraKupcaPrikazujeKupcaIOdbijaSlova()
        {
            var n = Prijavi();
            n.txtSifra.Text = "101";
            Assert.That(Polje<ToolStripStatusLabel>(n, "lblOdabrKupac").Text, Is.EqualTo(";      Kupac: Trgovina Sunce - Sarajevo"));
            var slovo = new KeyPressEventArgs('a');
            var tocka = new KeyPressEventArgs('.');
            var broj = new KeyPressEventArgs('7');
            // Calls OnKeyPress so the handler runs as for a typed key. Only digits get through;
            // the letter and the dot are marked Handled.
            foreach (var e in new[] { slovo, tocka, broj }) Pozovi(n.txtSifra, "OnKeyPress", e);
            Assert.That(new[] { slovo.Handled, tocka.Handled, broj.Handled }, Is.EqualTo(new[] { true, true, false }));
        }

        [Test]
        public void PrikaziNudiNarudzbeKupcaIliSveOveGodine()
        {
            var n = Prijavi();
            var dg = Polje<DataGridView>(n, "dgZaglavlja");
            n.txtSifra.Text = "102";
            Pozovi(n, "btnPrikazi_Click", null, null);
            // In the demo data, customer 102 has orders 16, 11, 6 and 1, listed newest first.
            Assert.That(Stupac(dg, 0), Is.EqualTo(new[] { 16, 11, 6, 1 }));
            n.txtSifra.Text = "";
            Pozovi(n, "btnPrikazi_Click", null, null);
            // With an empty code, all 17 of this year's orders are listed, more than the 15 shown
            // on opening.
            Assert.That(dg.Rows.Count, Is.EqualTo(17));
        }

        [Test]
        public void KlikNaNarudzbuPrikazujeNumeriraneStavke()
        {
            var n = Prijavi();
            Odaberi(n, 5);
            // The event's row index is 0, which is order 17, but the items shown are order 5's. So
            // the handler goes by the selected row, not by the event.
            Pozovi(n, "dgZaglavlja_CellMouseClick", null, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Assert.That(Stupac(n.dgStavke, 2), Is.EqualTo(new[] { "Čokolada mliječna 100g", "Sok od jabuke 1l", "Kava mljevena 200g" }));
            Assert.That(n.dgStavke.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value), Is.EqualTo(new[] { "1", "2", "3" }));
        }

        [Test]
        public void NovaNarudzbaOtvaraProzorNova()
        {
            var n = Prijavi();
            Form nova = null;
            // The dialog opens modally, so the hook keeps a reference to it and closes it, letting
            // PerformClick return.
            UDijalogu = f => { nova = f; f.Close(); };
            Polje<ToolStripButton>(n, "btnNova").PerformClick();
            Assert.That(nova, Is.InstanceOf<Nova>());
            Assert.That(((Nova)nova).btnNapravi.Enabled, Is.True);
        }

        [Test]
        public void IzmjeniOtvaraNeposlanuAPoslanuOdbija()
        {
            var n = Prijavi();
            Nova nova = null;
            string[] podaci = null;
            UDijalogu = f =>
            {
                nova = (Nova)f;
                podaci = new[] { nova.lblBrojDok.Text, nova.txtSifra.Text, nova.txtNapomena.Text, nova.tsPlacanje.Text };
                f.Close();
            };
            Odaberi(n, 16);
            Polje<ToolStripButton>(n, "btnIzmjeni").PerformClick();
            Assert.That(podaci, Is.EqualTo(new[] { "16", "102", "Hitno", "Žiralno" }));
            Assert.That(Stupac(nova.dgSpisak, 2), Is.EqualTo(new[] { "Čokolada mliječna 100g", "Keks Domaćica 300g" }));
            // An existing order keeps its header: the customer code field and Napravi stay
            // disabled.
            Assert.That(nova.txtSifra.Enabled || nova.btnNapravi.Enabled, Is.False);

            nova = null;
            Odaberi(n, 12);
            Polje<ToolStripButton>(n, "btnIzmjeni").PerformClick();
            // Order 12 is already sent: no editor opens, and the refusal is the only message.
            Assert.That(nova, Is.Null);
            Assert.That(Poruke, Is.EqualTo(new[] { "Narudžba je poslana i ne može se mjenjati!" }));
        }

        [Test]
        public void IzbrisiBriseNeposlanuNakonDaAPoslanuOdbija()
        {
            var n = Prijavi();
            Odaberi(n, 14);
            Polje<ToolStripButton>(n, "btnIzbrisi").PerformClick();
            // Odgovor is Yes, so the confirmation is accepted. Order 14 had 3 items, and its
            // header and item rows are both deleted.
            Assert.That(Poruke, Is.EqualTo(new[] { "Jeste li sigurni da zelite obrisati narudžbu?", "Obrisana 1 narudžba sa 3 stavki" }));
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkup where broj = 14").Rows[0][0], Is.EqualTo(0));
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkups where broj = 14").Rows[0][0], Is.EqualTo(0));
            Assert.That(Stupac(Polje<DataGridView>(n, "dgZaglavlja"), 0), Does.Not.Contain(14));

            Poruke.Clear();
            Odaberi(n, 10);
            Polje<ToolStripButton>(n, "btnIzbrisi").PerformClick();
            // A sent order is refused without asking for confirmation, and its header stays.
            Assert.That(Poruke, Is.EqualTo(new[] { "Narudžba je poslana i ne može se brisati!" }));
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkup where broj = 10").Rows[0][0], Is.EqualTo(1));
        }

        [Test]
        public void NapraviIstuKopiraNarudzbuPodSljedecimBrojem()
        {
            var n = Prijavi();
            Odaberi(n, 5);
            Pozovi(n, "miNapraviIstu_Click", null, null);
            Assert.That(Poruke, Is.EqualTo(new[] { "Napravljena 1 kopija narudžbe sa 3 stavki." }));
            // The copy gets number 18, one past the highest, 17, with today's date and "NE".
            var zaglavlje = Upit("belrovoNar", "select šifrakom, datum, opis1 from mnarkup where broj = 18").Rows[0];
            Assert.That(zaglavlje.ItemArray, Is.EqualTo(new object[] { 101, System.DateTime.Today, "NE" }));
            var stavke = Upit("belrovoNar", "select siframat, količina, proknjizen from mnarkups where broj = 18 order by rednibroj");
            // Each row reads siframat/količina/proknjizen. Articles and quantities are copied, and
            // proknjizen starts at 0.
            Assert.That(stavke.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1] + "/" + r[2]), Is.EqualTo(new[] { "1002/2/0", "1003/3/0", "1005/4/0" }));
            Assert.That(Stupac(Polje<DataGridView>(n, "dgZaglavlja"), 0).First(), Is.EqualTo(18));
        }

        [Test]
        public void PrebaciSaljeNeprebaceneNaCentralu()
        {
            var n = Prijavi();
            var prebaci = Polje<ToolStripButton>(n, "btnPrebaci");
            // the items' table of the central server fails: nothing of the orders stays there
            // (the error box opens on the worker's thread, and under Mono a dialog disables the other threads' windows)
            Control.CheckForIllegalCrossThreadCalls = false;
            // Renaming the central items table makes the transfer fail partway, after the headers
            // could already have been written.
            Upit("BELROVO12", "alter table mnarkups rename to mnarkups_x");
            prebaci.PerformClick();
            // The transfer runs on a BackgroundWorker, so the test polls the messages while
            // pumping the UI loop.
            Cekaj(() => Poruke.Contains("Nije poslano"));
            Assert.That(Upit("BELROVO12", "select count(*) from mnarkup where broj between 13 and 17").Rows[0][0], Is.EqualTo(0));
            // The failed transfer marks nothing locally: all 5 unsent orders, 13 to 17, are still
            // "NE".
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkup where opis1 = 'NE'").Rows[0][0], Is.EqualTo(5));
            Upit("BELROVO12", "alter table mnarkups_x rename to mnarkups");
            // The button comes back only once the worker has finished, so the second run cannot
            // overlap the first.
            Cekaj(() => prebaci.Enabled);
            // Switched back on for the successful run, so any control touched from the worker
            // thread throws and shows up in e.Error.
            Control.CheckForIllegalCrossThreadCalls = true;
            System.Exception greska = null;
            // RunWorkerCompleted carries any exception from the worker's own code in e.Error, so a
            // failure that shows no message still fails the test.
            Polje<System.ComponentModel.BackgroundWorker>(n, "pozadinac").RunWorkerCompleted += (s, e) => greska = e.Error;
            Poruke.Clear();
            prebaci.PerformClick();
            // Two messages come back; the second one carries the result.
            Cekaj(() => Poruke.Count == 2);
            Assert.That(Poruke[1], Is.EqualTo("Poslana 5 sa 11 stavki!"));
            Assert.That(greska, Is.Null);
            Assert.That(prebaci.Enabled, Is.True);
            // Orders 13 to 17 reach the central server with all 11 of their items, and locally
            // every header and item is marked as sent.
            Assert.That(Upit("BELROVO12", "select count(*) from mnarkup where broj between 13 and 17").Rows[0][0], Is.EqualTo(5));
            Assert.That(Upit("BELROVO12", "select count(*) from mnarkups where broj between 13 and 17").Rows[0][0], Is.EqualTo(11));
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkup where opis1 = 'NE'").Rows[0][0], Is.EqualTo(0));
            Assert.That(Upit("belrovoNar", "select count(*) from mnarkups where proknjizen = 0").Rows[0][0], Is.EqualTo(0));
        }

        [Test]
        public void KupciUpisujuOdabranuSifruUProzorKojiIhJeOtvorio()
        {
            var n = Prijavi();
            UDijalogu = f =>
            {
                var kupci = Polje<DataGridView>(f, "dgKupci");
                kupci.CurrentCell = kupci.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.Equals("Kiosk Zvijezda")).Cells[0];
                // The double click writes the chosen code into the form that opened Kupci.
                Pozovi(f, "dgKupci_CellDoubleClick", null, null);
            };
            Polje<ToolStripButton>(n, "btnKupci").PerformClick();
            Assert.That(n.txtSifra.Text, Is.EqualTo("103"));
            Assert.That(Polje<ToolStripStatusLabel>(n, "lblOdabrKupac").Text, Does.EndWith("Kiosk Zvijezda - Mostar"));
            // Opened directly with the same values Narudzbe passes. UDijalogu still picks 103,
            // which must land in Nova's own field.
            var nova = new Nova("2", "ana", "Ana Anić", "127.0.0.1");
            nova.Show();
            nova.btnKupci.PerformClick();
            Assert.That(nova.txtSifra.Text, Is.EqualTo("103"));
        }

        [Test]
        public void AsortimanKupcaNabrajaPrijeNarucenoArtikle()
        {
            var n = Prijavi();
            object[] artikli = null;
            UDijalogu = f =>
            {
                Polje<TextBox>(f, "txtSifra").Text = "102";
                Pozovi(f, "txtSifra_KeyDown", null, new KeyEventArgs(Keys.Enter));
                artikli = Stupac(Polje<DataGridView>(f, "dgAsortiman"), 0).Concat(Stupac(Polje<DataGridView>(f, "dgAsortiman"), 5)).ToArray();
                f.Close();
            };
            Pozovi(n, "miAsort_Click", null, null);
            // The four article codes, followed by the same rows' column-5 values.
            Assert.That(artikli, Is.EqualTo(new object[] { "1001", "1002", "1003", "1005", 120, 80, 60, 30 }));
        }

        [Test]
        public void PrometOtvaraProzorPrometa()
        {
            var n = Prijavi();
            Form promet = null;
            UDijalogu = f => { promet = f; f.Close(); };
            Pozovi(n, "prometToolStripMenuItem_Click", null, null);
            Assert.That(promet, Is.InstanceOf<Promet>());
            // The store number "2" from the status line is handed on to Promet.
            Assert.That(Polje<string>(promet, "brojSkladista"), Is.EqualTo("2"));
        }
    }
}
