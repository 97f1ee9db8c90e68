using System;
using System.Windows.Forms;
using MovieFinder;
using ClipExtractor.Business.Controls;
using ClipExtractor.Shared.Utilities;
using System.Windows.Forms.VisualStyles;
using ClipExtractor.Business.Controls.DataGridView;

namespace Converter.Components.DataGrid
{
    [System.ComponentModel.DesignerCategory("")]
    public partial class DataGrid : System.Windows.Forms.DataGridView
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
