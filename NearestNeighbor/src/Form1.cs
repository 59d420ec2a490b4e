/*
 * Runs leave-one-out k-nearest-neighbour classification over a comma-separated file. loadBtn_Click
 * reads a header of column names and numeric records into FullData. calcBtn_Click builds a
 * Euclidean distance table over the attributes picked in attrListBox, then classifies every record
 * from its k nearest other records. getLabel and getDesc both read distances and FullData, so a
 * load must succeed and the table must be filled before either runs. getMode turns the neighbours'
 * class values into one label, and resultBox gets per-record lines, a 4 by 4 confusion table and a
 * count of correct labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Nearest_Neighbor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Column-major: the first index is the header column and the second the record, so
        /// FullData[c, r] is column c of record r. It is null until a load succeeds and is set back
        /// to null when one fails.
        /// </summary>
        private double[,] FullData;
        /// <summary>
        /// Euclidean distances between every pair of records, including each record with itself,
        /// rebuilt on each Calculate.
        /// </summary>
        private double[,] distances;
        private int attrCount, instCount;

        public Form1()
        {
            attrCount = 0;
            instCount = 0;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the class value chosen for record index from its k nearest other records. Needs
        /// k to be at most instCount - 1, because a slot left at -1 would be used as a FullData
        /// column index and throw.
        /// </summary>
        double getLabel(int k, int index)
        {
            // Each row is one neighbour slot: column 0 holds the record number and column 1 its
            // distance, with -1 marking an empty slot.
            double[,] match = new double[k, 2];
            for (int i = 0; i < k; i++)
            {
                match[i, 0] = -1;
                match[i, 1] = -1;
            }

            for (int i = 0; i < instCount; i++)
            {
                if (index == i)
                    continue;

                double max = -1;
                int maxIndex = -1;

                // Picks the first empty slot, or, when all slots are full, the one holding the
                // farthest neighbour so far.
                for (int j = 0; j < k; j++)
                {
                    if (match[j, 0] == -1)
                    {
                        maxIndex = j;
                        break;
                    }
                    else if (max < match[j, 1])
                    {
                        max = match[j, 1];
                        maxIndex = j;
                    }
                }

                // A candidate displaces the farthest kept neighbour only when it is strictly
                // closer, so on equal distances the earlier record stays.
                if (match[maxIndex, 0] != -1 && distances[index, i] >= max)
                    continue;

                match[maxIndex, 0] = i;
                match[maxIndex, 1] = distances[index, i];
            }

            double[] labels = new double[k];
            for (int i = 0; i < k; i++)
            {
                // Reads the class column chosen in classListBox. List positions match FullData
                // columns because both come from the same header.
                labels[i] = FullData[classListBox.SelectedIndex, (int)match[i, 0]];
            }

            return getMode(labels, match);
        }

        /// <summary>
        /// Repeats getLabel's neighbour search and returns a text block for record index. It has
        /// one line per neighbour with its record number, distance to two decimals and class value,
        /// in slot order rather than sorted by distance.
        /// </summary>
        string getDesc(int k, int index)
        {
            double[,] match = new double[k, 2];
            for (int i = 0; i < k; i++)
            {
                match[i, 0] = -1;
                match[i, 1] = -1;
            }

            for (int i = 0; i < instCount; i++)
            {
                if (index == i){
                    continue;
                }

                double max = -1;
                int maxIndex = -1;

                for (int j = 0; j < k; j++)
                {
                    if (match[j,0] == -1)
                    {
                        maxIndex = j;
                        break;
                    }
                    else if (max < match[j,1])
                    {
                        max = match[j,1];
                        maxIndex = j;
                    }
                }

                if (match[maxIndex, 0] != -1 && distances[index, i] >= max)
                    continue;

                match[maxIndex, 0] = i;
                match[maxIndex, 1] = distances[index, i];
            }

            string desc = "\n" + index + ":";

            for (int i = 0; i < k; i++)
            {
                double sl = FullData[classListBox.SelectedIndex, (int)match[i, 0]];
                desc += "\n\t" + match[i, 0] + ", " + string.Format("{0:0.00}", match[i,1]) + ", " + sl;
            }

            return desc;
        }

        //Breaks ties, stragglers by checking the other labels' distances
        double getMode(double[] labels, double[,] match)
        {
            // best is the highest count seen so far; starting at 0 lets labels[0]'s own count win
            // the first pass. Example: labels {1, 2, 2, 1} with distances {0.5, 1.0, 1.2, 0.6}.
            // Label 1 leads with count 2. Label 2 ties, but its sum of 2.2 is not below 1.1, so 1
            // is returned.
            int best = 0;

            double bestValue = labels[0];
            for (int i = 0; i < labels.Length; i++)
            {
                int alikeCount = 0;
                for (int j = 0; j < labels.Length; j++)
                {
                    if (labels[i] == labels[j])
                        alikeCount++;
                }

                if (alikeCount > best)
                {
                    best = alikeCount;
                    bestValue = labels[i];
                    continue;
                }
                else if (alikeCount == best)
                {
                    // curDistance sums the distances of label i and bestDistance those of the
                    // winner so far. Label i replaces the winner only when its sum is strictly
                    // smaller.
                    double bestDistance = 0.0;
                    double curDistance = 0.0;
                    for (int j = 0; j < labels.Length; j++)
                    {
                        if (labels[j] == labels[i])
                        {
                            curDistance += match[j, 1];
                        }
                        if (bestValue == labels[j])
                        {
                            bestDistance += match[j, 1];
                        }
                    }
                    if (curDistance < bestDistance)
                    {
                        best = alikeCount;
                        bestValue = labels[i];
                    }
                }
            }

            return bestValue;
        }

        private void calcBtn_Click(object sender, EventArgs e)
        {
            // Set first so that every early return below leaves this message in place.
            resultBox.Text = "Error in Calculation...Halting";
            if (attrListBox.SelectedItems.Count == 0)
                return;
            if (classListBox.SelectedItems.Count == 0)
                return;
            if (FullData == null)
                return;
            int k = 0;
            try
            {
                k = int.Parse(kBox.Text);
            }
            catch (Exception)
            {
                return;
            }
            // The record under test is left out of its own neighbours, so at most instCount - 1
            // can be found.
            if (k < 1 || k >= instCount)
                return;
            // Class values must be integers from 0 to 3 to index the 4 by 4 table below.
            for (int i = 0; i < instCount; i++)
                if ((int)FullData[classListBox.SelectedIndex, i] < 0 || (int)FullData[classListBox.SelectedIndex, i] > 3)
                    return;
            // Replaces the error message, and results are appended after it, so this line stays at
            // the top.
            resultBox.Text = "Processing, please wait...";

            // Takes instCount squared times attrCount steps. Only selected columns count, so a
            // class column also picked in attrListBox adds to the distance.
            distances = new double[instCount, instCount];
            for (int i = 0; i < instCount; i++)
            {
                for (int j = 0; j < instCount; j++)
                {
                    double sum = 0.0;
                    for (int p = 0; p < attrCount; p++)
                    {
                        // p is both the FullData column and the list position, since both follow
                        // the header order.
                        if (!attrListBox.SelectedIndices.Contains(p))
                            continue;

                        double diff = FullData[p, i] - FullData[p, j];
                        diff *= diff;
                        sum += diff;
                    }

                    distances[i, j] = Math.Sqrt(sum);
                }
            }

            // Class values are integers from 0 to 3, checked above, to index this 4 by 4 table. They
            // are cast from double, so 2.7 becomes 2.
            int[,] confusion = new int[4, 4];
            int correctCount = 0;
            for (int i = 0; i < instCount; i++)
            {
                // The first index of confusion is the assigned label and the second the true one.
                int assLabel = (int)getLabel(k, i);
                int theoLabel = (int)FullData[classListBox.SelectedIndex, i];

                confusion[assLabel, theoLabel]++;

                bool correct = (assLabel == theoLabel);

                // Each record adds its neighbour block, then a line giving the assigned label, the
                // true label and whether they match.
                resultBox.Text = resultBox.Text + "\n" + getDesc(k, i);
                resultBox.Text = resultBox.Text + "\n" + assLabel + ", " + theoLabel + ", " + correct;

                if (correct)
                    correctCount++;
            }

            // Each printed line is one true label, the second index, and lists across it the
            // counts for assigned labels 0 to 3.
            resultBox.Text = resultBox.Text + "\n\n" + confusion[0, 0] + " | " + confusion[1, 0] + " | " + confusion[2, 0] + " | " + confusion[3, 0];
            resultBox.Text = resultBox.Text + "\n" + confusion[0, 1] + " | " + confusion[1, 1] + " | " + confusion[2, 1] + " | " + confusion[3, 1];
            resultBox.Text = resultBox.Text + "\n" + confusion[0, 2] + " | " + confusion[1, 2] + " | " + confusion[2, 2] + " | " + confusion[3, 2];
            resultBox.Text = resultBox.Text + "\n" + confusion[0, 3] + " | " + confusion[1, 3] + " | " + confusion[2, 3] + " | " + confusion[3, 3];
            resultBox.Text = resultBox.Text + "\n# Correct:\t" + correctCount;
        }

        /// <summary>
        /// Only copies the chosen path into fileNameBox; loadBtn_Click reads the file from that
        /// box.
        /// </summary>
        private void browseBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileSelDlg = new OpenFileDialog();
            fileSelDlg.Filter = "K-Nearest Neighbor File(*.knn) | *.knn";
            if (fileSelDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileNameBox.Text = fileSelDlg.FileName;
            }
        }

        /// <summary>
        /// The first line must be a comma-separated header of column names, and each later line a
        /// record of numbers, one per header column, parsed by double.Parse in the current culture.
        /// If the file cannot be opened or is empty, nothing changes.
        /// </summary>
        private void loadBtn_Click(object sender, EventArgs e)
        {
            StreamReader SR;
            try
            {
                SR = new StreamReader(fileNameBox.Text);
            }catch(Exception){
                return;
            }

            if (SR == null) return;
            string curLine = SR.ReadLine();

            if (curLine == null)
            {
                SR.Close();
                return;
            }
            // The list boxes take the new header before any record is read, so a failed parse
            // leaves the new names listed while FullData is null.
            classListBox.Items.Clear();
            attrListBox.Items.Clear();
            string[] labels = curLine.Split(",".ToCharArray());

            attrListBox.Items.AddRange(labels);
            classListBox.Items.AddRange(labels);

            List<double>[] columns = new List<double>[labels.Length];
            for (int i = 0; i < columns.Length; i++)
                columns[i] = new List<double>();

            try
            {
                while ((curLine = SR.ReadLine()) != null)
                {
                    string[] fields = curLine.Split(",".ToCharArray());
                    // Past the end of a record, or of the header, the index throws.
                    for (int i = 0; i < Math.Max(fields.Length, columns.Length); i++)
                        columns[i].Add(double.Parse(fields[i]));
                }
            }
            catch (Exception)
            {
                // A field that is no number, or a record of another length than the header, leaves
                // no data.
                SR.Close();
                FullData = null;
                return;
            }

            SR.Close();

            // With a header but no records, every column is empty and instCount becomes 0, so
            // calcBtn_Click then rejects any k.
            this.FullData = new double[columns.Length, columns[0].Count];
            this.attrCount = columns.Length;
            this.instCount = columns[0].Count;

            // All columns hold the same count once the read loop finishes, so columns[0].Count
            // serves for each.
            for (int i = 0; i < columns.Length; i++)
                for (int j = 0; j < columns[0].Count; j++)
                    FullData[i, j] = columns[i][j];

        }
    }
}
