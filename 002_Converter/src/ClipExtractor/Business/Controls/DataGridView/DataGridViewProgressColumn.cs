/*
 * Draws an integer cell value as a green bar with its percentage centred on top. GetFormattedValue
 * turns the value into "N%", and Paint lets the base cell draw the background and borders, then
 * draws the bar and that text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClipExtractor.Business.Controls.DataGridView {
    /// <summary>
    /// A column that shows its value, 0..100, as a progress bar.
    /// </summary>
    public class DataGridViewProgressColumn : DataGridViewColumn {
        public DataGridViewProgressColumn()
            : base(new DataGridViewProgressCell()) {
        }
    }

    public class DataGridViewProgressCell : DataGridViewTextBoxCell {
        public DataGridViewProgressCell() {
            ValueType = typeof(int);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context) {
            // A value that is not an int, such as null, shows "0%"; the value is not clamped here,
            // so 150 reads "150%" while the bar is full.
            return (value is int ? (int)value : 0) + "%";
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts) {
            // Leaving out ContentForeground stops the base cell from drawing the text, which would
            // otherwise be drawn a second time below the bar.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            int progress = Math.Max(0, Math.Min(100, value is int ? (int)value : 0));
            // The multiplication comes before the division; a cell 105 px wide at 50% gives a bar
            // (105 - 5) * 50 / 100 = 50 px wide, inset 2 px.
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, (cellBounds.Width - 5) * progress / 100, cellBounds.Height - 5);
            graphics.FillRectangle(Brushes.LimeGreen, bar);
            TextRenderer.DrawText(graphics, (string)formattedValue, cellStyle.Font, cellBounds, cellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
