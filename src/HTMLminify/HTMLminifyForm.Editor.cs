/*
 * Drives the minifier form's editor and status UI. Tab changes switch between the file-list state
 * (run and clear buttons, drop panel, completion messages) and a busy state with the pie graph's
 * loading animation. The input box shows a placeholder that is removed and restored around
 * editing. Clicking a grid row reads that file into the input box, moves to the second tab and
 * minifies it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace HTMLminify
{
    public partial class HTMLminifyForm : KryptonForm
    {
        private void UpdateControlStates( object sender , EventArgs e )
        {
            int rowCount ;
            int selectedTab = this . tabNavigator . SelectedIndex ;
            // Tab 0 is the file list; any other tab falls through to the busy state below.
            if ( selectedTab == 0 )
            {
                this . pieGraph . LoadingAnimationAbort ( ) ;
                this . runButton . VisibleButton = true ;
                rowCount = this . fileGrid . RowCount ;
                // With no rows, the early return shows the drop panel and leaves the run and clear
                // buttons as they were, for example still disabled from the busy state.
                if ( rowCount <= 0 )
                {
                    this . SetStatusText ( "No HTML files found." ) ;
                    this . ShowMessage ( "No HTML files found." ) ;
                    this . dropPanel . Visible = true ;
                    return ;
                }
                this . runButton . Enabled = true ;
                this . clearListButton . Enabled = true ;
                // Picks singular or plural wording, e.g. 1 gives "1 file minified.", 3 gives "3
                // files minified.".
                if ( rowCount == 1 )
                {
                    this . SetStatusText ( "Minify complete in " + rowCount + " file." ) ;
                    this . ShowMessage ( rowCount + " file minified." ) ;
                }
                else
                {
                    this . SetStatusText ( "Minify complete in " + rowCount + " files." ) ;
                    this . ShowMessage ( rowCount + " files minified." ) ;
                }
                return ;
            }
            this . pieGraph . PieForeColor = Color . FromArgb ( 102 , 102 , 102 ) ;
            this . pieGraph . LoadingAnimationStart ( ) ;
            this . runButton . VisibleButton = false ;
            this . runButton . Enabled = false ;
            this . clearListButton . Enabled = false ;
            this . ShowMessage ( "Minifying index file." ) ;
            this . SetStatusText ( "Minifying files.." ) ;
        }
        private void ClearPlaceholderText( object sender , EventArgs e )
        {
            // Exact, case-sensitive match, so any typed text that differs from the placeholder is
            // kept.
            if ( "Input your minify option here." . Equals ( this . inputTextBox . Text ) )
    this . inputTextBox . ResetText ( ) ;
  }
        private void LoadFileFromCell( object sender , DataGridViewCellEventArgs e )
  {
            // Header cells report RowIndex -1, so header clicks are ignored.
            if ( e . RowIndex < 0 ) return ;

            // A cell with a null Value gives a null path, which File.Exists rejects.
            string path = ( string ) this . fileGrid . Rows [ e . RowIndex ] . Cells [ PathColumnIndex ] . Value ;
            if ( ! File . Exists ( path ) )
                return ;
            string content = File . ReadAllText ( path , Encoding . UTF8 ) ;
            this . inputTextBox . Text = content ;
            this . tabNavigator . SelectedIndex = 1 ;
            this . MinifyInput ( ) ;
  }
        private void RestorePlaceholderText ( object sender , EventArgs e )
  {
            // Only a fully empty box gets the placeholder back; whitespace alone is kept.
            if ( this . inputTextBox . TextLength == 0 )
    this . inputTextBox . Text = "Input your minify option here." ;
  }
        protected override void Dispose( bool disposing )
        {
            // When called from a finalizer (disposing false), the managed components are left
            // alone.
            if ( disposing && this . components != null )
                this . components . Dispose ( ) ;
            base . Dispose ( disposing ) ;
        }
    }
}
