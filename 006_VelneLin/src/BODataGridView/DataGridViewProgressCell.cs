/*
 * Draws a progress bar with a label inside an image cell. The image formatted value is replaced by
 * one shared empty bitmap, so Paint alone decides what appears. The colours, the maximum and any
 * fixed label come from the column's FieldDisplayStyle in the bound IBODataSource.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;


namespace VelneLin.BODataGridView
{
    public class DataGridViewProgressCell : DataGridViewImageCell
    {
        public DataGridViewProgressCell()
        {
            base.ValueType = typeof(int);
        }
        /// <summary>
        /// Every value formats to the same blank image, so the base image painting shows nothing.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return emptyImage;
        }

        private static readonly Image emptyImage;

        static DataGridViewProgressCell()
        {
            // A new 32bpp ARGB bitmap starts fully transparent.
            emptyImage = new Bitmap(1, 1, PixelFormat.Format32bppArgb); // бессмысленная графическая данность :)
        }

        protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The direct dereference means the grid's DataSource must be an IBODataSource. The
            // field's brushes, when present, override both the back colour and the bar and text
            // colour; selected rows use the back brush or SelectionForeColor.
            IBODataSource source = DataGridView.DataSource as IBODataSource;
            FieldDisplayStyle fieldStyle = source.DisplayStyle[ColumnIndex];
            BOBrushes brushes = fieldStyle.GetBrushes(source[rowIndex]);
            if (brushes != null)
                cellStyle.BackColor = brushes.BackBrush.Color;
            // вычисление цвета заливки.
            Brush progressFillBrush;
            if (DataGridView.SelectedRows.Contains(DataGridView.Rows[rowIndex]))
            {
                progressFillBrush = brushes != null ? brushes.BackBrush : new SolidBrush(cellStyle.SelectionForeColor);
            }
            else
            {
                progressFillBrush = brushes != null ? brushes.ForeBrush : new SolidBrush(cellStyle.ForeColor);
            }
            // очищаем ячейку
            base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            // забираем строку для рисовани.
            int textCellWidth;
            // A non-empty string from StringSourceForProgress replaces the bar entirely, and only
            // that text is drawn.
            string progressText = fieldStyle.StringSourceForProgress != null ? fieldStyle.StringSourceForProgress(source[rowIndex]) : string.Empty;
            int textHeight = cellBounds.Height - 5;
            //Если значение не передано, мы сами рисуем прогресс баром с текстом.
            if (string.IsNullOrEmpty(progressText))
            {
                // Float division by a zero maximum does not throw: a positive value gives
                // Infinity, which the clamp caps at 1, and 0/0 gives NaN, which draws no bar.
                long currentValue = Convert.ToInt64(value);
                long maxValue = fieldStyle.GetProgressMaxValue(source[rowIndex]);
                //Вычисляем прогресс
                float progress = (float)currentValue / (float)maxValue;
                // Формируем текст для рисования на основании типа вывода (ProgressCellStyle)
                if (fieldStyle.ProgressCellStyle == ProgressCellStyle.Percent)
                {
                    progressText = string.Format("{0}%", currentValue);
                    // Percent mode treats the value itself as the percentage and reserves the
                    // width of "100%", so the bar keeps one length scale as the text grows.
                    textCellWidth = MeasureTextWidth(g, "100%", cellStyle.Font, textHeight, TextFormatFlags.Default);
                }
                else
                {
                    progressText = currentValue.ToString();
                    if (fieldStyle.ProgressCellStyle == ProgressCellStyle.WithMaxValue)
                    {
                        progressText = string.Format("{0}/{1}", progressText, maxValue);
                    }
                    textCellWidth = MeasureTextWidth(g, progressText, cellStyle.Font, textHeight, TextFormatFlags.Default);
                }
                // рисуем прогрес бар
                if (progress > 1)
                    progress = 1;
                if (progress > 0)
                {
                    // Worked example: value 30, max 120, a 200-pixel cell and a 40-pixel text
                    // width give progress 0.25 and a bar 0.25 × 156 = 39 pixels wide.
                    g.FillRectangle(
                        progressFillBrush,
                        cellBounds.X + 2,
                        cellBounds.Y + 2,
                        Convert.ToInt32(progress * (cellBounds.Width - textCellWidth - 4)),
                        textHeight);
                }
            }
            else
            {
                textCellWidth = MeasureTextWidth(g, progressText, cellStyle.Font, textHeight, TextFormatFlags.Default);
            } 
            // рисуем текст
            g.DrawString(
                progressText,
                cellStyle.Font,
                progressFillBrush,
                new RectangleF(cellBounds.Right - textCellWidth, cellBounds.Y + 2, textCellWidth, textHeight));
        }
    }
}
