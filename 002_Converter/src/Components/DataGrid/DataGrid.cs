/*
 * A DataGridView that builds its text columns by hand and returns row Tags as the selected items.
 * It can also group rows by month, inserting blank blue separator rows before each row where the
 * month or year in the date column changes. Separator positions are computed for both ascending
 * and descending order and cached. A column-header click removes the separators before the sort
 * starts. OnSorted puts them back only when the date column was the one clicked, using its sort
 * glyph to choose which cached list applies. EnablePeriodGrouping expects rows already loaded,
 * with DateTime values in the date column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Converter.Components.DataGrid {
    public partial class DataGrid : DataGridView {
        bool isGrouped,
            hasInserts,
            colSorted = false;
        int[] ascGroupIndexes,
            descGroupIndexes;
        int dateColumnIndex;
        bool ascSorting;

        public DataGrid()
            : base() {
            Customize();
        }

        public void AddColumn(string dataProperty, string title, int width, DataGridViewAutoSizeColumnMode mode) {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = dataProperty;
            column.Name = title;
            column.Width = width;
            column.AutoSizeMode = mode;
            column.ValueType = typeof(string);
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Columns.Add(column);
        }
        private void Customize() {
            // Turned off so that only the columns added through AddColumn appear, each bound by
            // its DataPropertyName.
            this.AutoGenerateColumns = false;
            
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e) {
            base.OnCellMouseDown(e);
            
            // A right-click moves the current cell to the clicked cell only when fewer than two
            // rows are selected, so a multi-row selection survives the click. Clicks on headers
            // (index -1) are ignored.
            if (e.Button == MouseButtons.Right && e.RowIndex > -1 && e.ColumnIndex > -1 && this.SelectedItems.Count < 2) {
                this.CurrentCell = this[e.ColumnIndex, e.RowIndex];
            }
        }
        
        /// <summary>
        /// Holds each selected row's Tag, and separator rows are new rows with no Tag set, so they
        /// add null entries.
        /// </summary>
        public List<object> SelectedItems {
            get {
                List<Object> selected = new List<Object>();
                foreach (DataGridViewRow row in this.SelectedRows) {
                    selected.Add(row.Tag);
                }

                return selected;
            }
        }

        /// <summary>
        /// Empties both cached separator lists so they are recomputed from the current rows, and
        /// starts in ascending mode.
        /// </summary>
        public void EnablePeriodGrouping(int dateColumnIndex) {
            this.dateColumnIndex = dateColumnIndex;
            ascGroupIndexes = new int[0];
            descGroupIndexes = new int[0];
            ascSorting = true;

            AddGrouping();
        }

        private void AddGrouping() {
            this.hasInserts = true;
            this.isGrouped = true;
            FillAscIndexes();
            FillDescIndexes();
            if (ascSorting) {
                foreach (int index in ascGroupIndexes) {
                    DataGridViewRow row = new DataGridViewRow();
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.Blue;
                    this.Rows.Insert(index, row);
                }
            } else {
                // descGroupIndexes holds positions from highest to lowest, so walking it backwards
                // inserts them lowest first, as the ascending loop does.
                for (int i = descGroupIndexes.Length - 1; i > -1; i--) {
                    DataGridViewRow row = new DataGridViewRow();
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.Blue;
                    this.Rows.Insert(descGroupIndexes[i], row);
                }
            }
        }

        private void RemoveGrouping() {
            this.hasInserts = false;
            int[] toUse;
            if (ascSorting) {
                toUse = ascGroupIndexes;
            } else {
                toUse = descGroupIndexes;
            }

            int loweredBy = 0;
            foreach (int index in toUse) {
                // Ascending positions shift down after each removal: [0,3,5] removes at 0, 2, 3.
                // Descending positions are stored highest first, so [4,2,0] removes at 4, 2, 0
                // with no shifting.
                this.Rows.RemoveAt(ascSorting ? index - loweredBy : index);
                loweredBy++;
            }
        }

        private void FillAscIndexes() {
            if (ascGroupIndexes.Length == 0) {
                int currentMonth = 0;
                // Month 0 and year -1 never match a real date, so the first row always opens a
                // group.
                int currentYear = -1;
                List<int> list = new List<int>();
                foreach (DataGridViewRow row in this.Rows) {
                    DateTime date = (DateTime)this[dateColumnIndex, row.Index].Value;
                    if ((currentMonth != date.Month) || (currentYear != date.Year)) {
                        // Adding list.Count accounts for the separators inserted before this one.
                        // Rows dated Jan, Jan, Feb, Mar give [0, 3, 5].
                        list.Add(row.Index + list.Count);
                        currentMonth = date.Month;
                        currentYear = date.Year;
                    }
                }
                ascGroupIndexes = list.ToArray();
            }
        }

        private void FillDescIndexes() {
            if (descGroupIndexes.Length == 0) {
                int currentMonth = 0;
                int currentYear = -1;
                List<int> list = new List<int>();
                for (int i = this.Rows.Count - 1; i > -1; i--) {
                    DateTime date = (DateTime)this[dateColumnIndex, i].Value;
                    if ((currentMonth != date.Month) || (currentYear != date.Year)) {
                        // The position counts from the end of the grid, plus the separators
                        // already placed. Jan, Jan, Feb, Mar gives [4, 2, 0], because Insert(0)
                        // stores the positions reversed.
                        list.Insert(0, this.Rows.Count - 1 - i + list.Count);
                        currentMonth = date.Month;
                        currentYear = date.Year;
                    }
                }
                descGroupIndexes = list.ToArray();
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Separators are removed before the base handler starts the sort, so they never get
            // sorted in among the data rows.
            if (this.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
            {
                this.colSorted = false;
                if (this.hasInserts)
                    RemoveGrouping();

                if (this.HitTest(e.X, e.Y).ColumnIndex == this.dateColumnIndex)
                    this.colSorted = true;
            }
            base.OnMouseDown(e);
        }
        protected override void OnSorted(EventArgs e) {
            base.OnSorted(e);
            if (this.isGrouped) {
                // Any glyph other than Ascending, including None, counts as descending. Sorting a
                // different column leaves the grid ungrouped until the date column is sorted
                // again.
                if (this.Columns[this.dateColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending) {
                    ascSorting = true;
                } else {
                    ascSorting = false;
                }
                if (this.colSorted) {
                    AddGrouping();
                }
            }
        }
    }
}
