/*
 * Loads sample.knn into the nearest-neighbour form through its browse dialog and Load button, then
 * runs Calculate with chosen attribute columns, a class column and k, and checks the text written
 * to the result box. The record listing, the correct count and the confusion table are read back
 * with regular expressions, and bad input must leave only the halting message. The tie rule of the
 * private getMode is called directly by reflection.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NUnit.Framework;
using static FormDriver;

public class NearestNeighborTests
{
    Nearest_Neighbor.Form1 form;

    [SetUp]
    public void Open()
    {
        form = new Nearest_Neighbor.Form1();
        form.Show();
    }

    [TearDown]
    public void Close()
    {
        form.Dispose();
    }

    void loadSample()
    {
        string sample = Path.Combine(TestContext.CurrentContext.TestDirectory, "sample.knn");
        // Browsing must copy the answered path into the file name box before Load reads it.
        Answering(() => Click(form, "browseBtn"), sample);
        Assert.That(Get<TextBox>(form, "fileNameBox").Text, Is.EqualTo(sample));
        Click(form, "loadBtn");
    }

    [Test]
    public void BrowseAndLoadFillBothListsFromTheHeader()
    {
        loadSample();

        string[] header = { "pitch", "energy", "duration", "class" };
        Assert.That(Get<ListBox>(form, "attrListBox").Items.Cast<string>(), Is.EqualTo(header));
        Assert.That(Get<ListBox>(form, "classListBox").Items.Cast<string>(), Is.EqualTo(header));
    }

    [Test]
    public void CalculateClassifiesEachRecordAndCountsTheConfusion()
    {
        loadSample();
        ListBox attrs = Get<ListBox>(form, "attrListBox");
        // Pitch, energy and duration are the attributes, column 3 is the class, and k is 3.
        attrs.SetSelected(0, true);
        attrs.SetSelected(1, true);
        attrs.SetSelected(2, true);
        Get<ListBox>(form, "classListBox").SelectedIndex = 3;
        Get<TextBox>(form, "kBox").Text = "3";
        Click(form, "calcBtn");

        string result = Get<RichTextBox>(form, "resultBox").Text;
        int trueLines = Regex.Matches(result, ", True$", RegexOptions.Multiline).Count;
        // Each record's line ends in True or False, so 24 such lines means 24 records were
        // classified.
        Assert.That(Regex.Matches(result, ", (True|False)$", RegexOptions.Multiline).Count, Is.EqualTo(24));
        Assert.That(result, Does.EndWith("# Correct:\t" + trueLines));
        // One record of class 3 lies nearer to class 2's: 23 of the 24 are right.
        Assert.That(trueLines, Is.EqualTo(23));
        // Lines of four numbers joined by | are the confusion table rows; every cell is summed,
        // and the total must equal the 24 records.
        int tableSum = Regex.Matches(result, "^\\d+( \\| \\d+){3}$", RegexOptions.Multiline).Cast<Match>()
            .SelectMany(m => m.Value.Split('|')).Sum(n => int.Parse(n.Trim()));
        Assert.That(tableSum, Is.EqualTo(24));
        // Each record is listed with the neighbours that voted for its label.
        Assert.That(result, Does.Match("\n0:(\n\t\\d+, [\\d.]+, 0){3}\n0, 0, True"));
    }

    [Test]
    public void CalculateHaltsOnABadKOrNoSelection()
    {
        loadSample();
        TextBox kBox = Get<TextBox>(form, "kBox");
        RichTextBox resultBox = Get<RichTextBox>(form, "resultBox");

        kBox.Text = "3";
        Click(form, "calcBtn");
        Assert.That(resultBox.Text, Is.EqualTo("Error in Calculation...Halting"), "no attribute or class chosen");

        Get<ListBox>(form, "attrListBox").SetSelected(0, true);
        Get<ListBox>(form, "classListBox").SelectedIndex = 3;
        // A k that is not a number, a k of zero, and a k as large as the 24 records are each
        // rejected.
        foreach (string k in new[] { "x", "0", "24" })
        {
            kBox.Text = k;
            Click(form, "calcBtn");
            Assert.That(resultBox.Text, Is.EqualTo("Error in Calculation...Halting"), "k = " + k);
        }

        // pitch, with values up to 4.9, is no class column for the 4 by 4 table.
        kBox.Text = "3";
        Get<ListBox>(form, "classListBox").SelectedIndex = 0;
        Click(form, "calcBtn");
        Assert.That(resultBox.Text, Is.EqualTo("Error in Calculation...Halting"), "class values above 3");
    }

    [Test]
    public void ATieGoesToTheLabelWithTheSmallerSummedDistance()
    {
        double[] labels = { 1, 1, 2, 2 };
        // Labels 1 and 2 get two votes each, and column 1 holds the distances: in the first case
        // label 1 sums to 1.1 and label 2 to 0.5, so 2 wins; in the second the distances are
        // swapped, so 1 wins.
        Assert.That(Call(form, "getMode", labels, new double[,] { { 0, 0.5 }, { 1, 0.6 }, { 2, 0.2 }, { 3, 0.3 } }), Is.EqualTo(2.0));
        Assert.That(Call(form, "getMode", labels, new double[,] { { 0, 0.2 }, { 1, 0.3 }, { 2, 0.5 }, { 3, 0.6 } }), Is.EqualTo(1.0));
    }
}
