/*
 * Tests that drive the Promet form through its own controls. Each test shows the form, clicks a
 * toolbar button and checks numbers in the dgPromet grid. The button is then clicked again after
 * tsVrsta is set to "Diskontni", and the new numbers are checked.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace WelviLio.Tests
{
    public class PrometTests : Okolina
    {
        [Test]
        public void PrometPoMjesecimaZiralniIDiskontni()
        {
            var promet = new Promet("2");
            promet.Show();
            var dg = Polje<DataGridView>(promet, "dgPromet");
            // The grid is filled only by this click, so the header and column checks below depend
            // on it.
            Polje<ToolStripButton>(promet, "btnPrometPoMj").PerformClick();
            Assert.That(dg.Columns[0].HeaderText, Is.EqualTo("1. Mjesec"));
            Assert.That(Stupac(dg, 0), Is.EqualTo(new[] { 1500.5 }));
            Assert.That(Stupac(dg, 2), Is.EqualTo(new[] { 850.25 }));
            Assert.That(Stupac(dg, 4), Is.EqualTo(new[] { 0.0 }));
            Polje<ToolStripComboBox>(promet, "tsVrsta").Text = "Diskontni";
            Polje<ToolStripButton>(promet, "btnPrometPoMj").PerformClick();
            // Three cells of the first row are read directly, so any change to the column order
            // for this type breaks the check.
            Assert.That(new[] { dg.Rows[0].Cells[0].Value, dg.Rows[0].Cells[1].Value, dg.Rows[0].Cells[5].Value }, Is.EqualTo(new[] { 0.0, 150.75, 99.25 }));
        }

        [Test]
        public void PrometIzmeduDvaDatuma()
        {
            var promet = new Promet("2");
            promet.Show();
            // The dates use the current year, so the range is always 28 January to 11 March of
            // that year.
            Polje<DateTimePicker>(promet, "dtOd").Value = new DateTime(DateTime.Today.Year, 1, 28);
            Polje<DateTimePicker>(promet, "dtDo").Value = new DateTime(DateTime.Today.Year, 3, 11);
            Polje<ToolStripButton>(promet, "btnPromDat").PerformClick();
            Assert.That(Stupac(Polje<DataGridView>(promet, "dgPromet"), 0), Is.EqualTo(new[] { 1150.25 }));
            Polje<ToolStripComboBox>(promet, "tsVrsta").Text = "Diskontni";
            // Changing tsVrsta alone does not refill the grid, so the button is clicked again.
            Polje<ToolStripButton>(promet, "btnPromDat").PerformClick();
            Assert.That(Stupac(Polje<DataGridView>(promet, "dgPromet"), 0), Is.EqualTo(new[] { 150.75 }));
        }
    }
}
