/*
 * Lets the user pick an analog hydro post from a combo box or keep the automatic choice. The
 * constructor sorts the given posts and lists each one with a 5-character code once, after an
 * "auto" entry. It also keeps a parallel list of post ids so GetSelectedPostId can map the
 * selected index back to an id, with Guid.Empty meaning auto or no selection. OK is enabled only
 * while some entry is selected.
 */
namespace Zenravo.HydroMaster.WPF.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using Zenravo.Common.UIControls;
    internal class Dialog_SelectAnalogPost : WindowDLG
    {
        /// <summary>
        /// Ids parallel to the combo box items; index 0 is Guid.Empty for the automatic entry.
        /// </summary>
        private List<Guid> PostIds = new List<Guid>();
        private ComboBox cbAnalogPost;
        private List<string> AnalogPostList = new List<string>();

        SomeButton btnOK = new SomeButton(DialogCloseResult.OK);
        /// <summary>
        /// Returns the id at the selected index, or Guid.Empty when the automatic entry or nothing
        /// is selected.
        /// </summary>
        public Guid GetSelectedPostId
        {
            get
            {
                Guid SelectedPostId = System.Guid.Empty;
                if (cbAnalogPost.SelectedIndex >= 0 && cbAnalogPost.SelectedIndex < PostIds.Count)
                {
                    SelectedPostId = PostIds[cbAnalogPost.SelectedIndex];
                }
                return SelectedPostId;
            }
        }
        private int CurrentPostIndex = -1;
        public Dialog_SelectAnalogPost(List<HydroPost> PostList, Guid SelectedPostId, double MinWidth)
        {
            this.Title = Resource.Text(Resource.Key.Dialog_SelectAnalogPost_Title);

            PostIds.Add(Guid.Empty);
            AnalogPostList.Add(Resource.Text(Resource.Key.Dialog_SelectAnalogPost_Auto));

            int i = 1;
            // Defaults to the automatic entry (0) when SelectedPostId matches no listed post.
            int iSelectedElement = 0;

            // Sorts the caller's list in place, which fixes the order of the combo box items.
            PostList.Sort();

            foreach (var Post in PostList)
            {
                // Only posts with 5-character codes are listed, and a repeated id is skipped,
                // keeping PostIds and AnalogPostList the same length.
                if (Post.Code.Length == 5 && !PostIds.Contains(Post.GetId))
                {
                    PostIds.Add(Post.GetId);
                    if (Post.GetId == SelectedPostId)
                    {
                        iSelectedElement = i;
                    }
                    AnalogPostList.Add(Post.Code + " | " + Post.PostName);
                    ++i;
                }
            }

            cbAnalogPost = new ComboBox();
            cbAnalogPost.MinWidth = MinWidth;
            foreach (string Code in AnalogPostList)
            {
                cbAnalogPost.Items.Add(Code);
            }
            cbAnalogPost.SelectedIndex = iSelectedElement;

            // iSelectedElement is at least 0 here, so OK starts enabled; the selection handler
            // disables it later if the selection is cleared.
            if (iSelectedElement < 0)
            {
                btnOK.IsEnabled = false;
            }
            else
            {
                btnOK.IsEnabled = true;
            }

            cbAnalogPost.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnAnalogPostsSelectionChanged);

            GroupBox gbAnalogPost = new GroupBox();
            gbAnalogPost.Header = Resource.Text(Resource.Key.Dialog_ExportHCDSettings_PostHeader);
            gbAnalogPost.Content = cbAnalogPost;

            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel);

            btnOK.Click += new System.Windows.RoutedEventHandler(this.btnOKOnClick);
            btnCancel.Click += new System.Windows.RoutedEventHandler(this.btnCancelOnClick);

            HorizontalPanel hpButtons = new HorizontalPanel(2);
            hpButtons.Fill(btnOK, 0);
            hpButtons.Fill(btnCancel, 1);


            VerticalPanel vpWindow = new VerticalPanel(2);
            vpWindow.Fill(gbAnalogPost, 0);
            vpWindow.Fill(hpButtons, 1);

            this.Content = vpWindow;
        }

        void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.OK;
            this.DialogResult = true;
            Close();
        }

        void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.Cancel;
            this.DialogResult = false;
            Close();
        }

        /// <summary>
        /// Keeps OK enabled only while an entry is selected, so closing with OK always has an index
        /// to map.
        /// </summary>
        void OnAnalogPostsSelectionChanged(object sender, RoutedEventArgs args)
        {
            if (cbAnalogPost.SelectedIndex < 0)
            {
                btnOK.IsEnabled = false;
            }
            else
            {
                btnOK.IsEnabled = true;
            }
        }

    }
}
