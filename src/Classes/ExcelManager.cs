using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ClosedXML.Excel;

namespace SendMessageProject.Classes
{
    public class ExcelManager
    {
        /// <summary>
        /// Writes the grid's visible rows, under its column headers, to an Excel file the user
        /// picks. sheetName names the worksheet; the column at skipColumn (the selection checkbox
        /// column) is left out. Cells are read through each column's binding path.
        /// </summary>
        public void ExportGridControl(DataGrid grid, string sheetName, int skipColumn)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.Filter = "Excel (*.xlsx)|*.xlsx";
                dialog.FileName = sheetName;
                if (dialog.ShowDialog() != true)
                    return;
                using (XLWorkbook workbook = new XLWorkbook())
                {
                    IXLWorksheet sheet = workbook.Worksheets.Add(sheetName);
                    int col = 0;
                    for (int c = 0; c < grid.Columns.Count; c++)
                    {
                        if (c == skipColumn) continue;
                        col++;
                        sheet.Cell(1, col).Value = grid.Columns[c].Header == null ? "" : grid.Columns[c].Header.ToString();
                        int row = 1;
                        Binding binding = (grid.Columns[c] as DataGridBoundColumn)?.Binding as Binding;
                        foreach (object item in grid.Items)
                        {
                            row++;
                            object value = null;
                            if (binding != null && item != null)
                            {
                                var property = item.GetType().GetProperty(binding.Path.Path);
                                value = property == null ? null : property.GetValue(item, null);
                            }
                            // Written as text, so numbers such as "0912..." keep their leading zero.
                            sheet.Cell(row, col).SetValue(value == null ? "" : value.ToString());
                        }
                    }
                    workbook.SaveAs(dialog.FileName);
                }
                MessageBox.Show("فایل اکسل ذخیره شد");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
    }
}
