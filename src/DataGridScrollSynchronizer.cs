/*
 * Keeps several DataGrids scrolled together. The constructor finds the ScrollViewer inside each
 * grid's visual tree, tags it with its list index and subscribes to its ScrollChanged event. The
 * handler then copies the changed viewer's offset to every other viewer along each enabled
 * direction. Lookup walks the live visual tree, so each grid's tree must already be built when the
 * constructor runs.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RA3100FileConverterWPF
{
    internal class DataGridScrollSynchronizer
    {
        private List<ScrollViewer> ScrollViewerList = new List<ScrollViewer>();
        private SynchronizeDirection Direction { get; set; }

        public DataGridScrollSynchronizer(List<DataGrid> dataGridList, SynchronizeDirection direction = SynchronizeDirection.Both)
        {
            ScrollViewerList = new List<ScrollViewer>();
            var length = dataGridList.Count;
            // With zero or one grid, nothing is subscribed, ScrollViewerList stays empty and
            // Direction keeps its default value.
            if (length < 2) return; //Sync is unnecessary.
            for (var i = 0; i < length; i++)
            {
                var dataGrid = dataGridList[i];
                var scrollViewer = GetScrollViewer(dataGrid);
                scrollViewer.ScrollChanged += ScrollChanged;
                // The index tag is what lets the handler tell the sender apart from the other
                // viewers.
                scrollViewer.Tag = i;
                ScrollViewerList.Add(scrollViewer);
            }
            Direction = direction;
        }

        /// <summary>
        /// Get ScrollViewer of the specified element.
        /// </summary>
        /// <remarks>
        /// Recursively traverses the visual tree.
        /// </remarks>
        private ScrollViewer GetScrollViewer(FrameworkElement element)
        {
            // Depth-first search, so the first ScrollViewer met wins; a child that is not a
            // FrameworkElement is skipped together with its whole subtree.
            var count = VisualTreeHelper.GetChildrenCount(element);

            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;

                if (child == null) continue;

                if (child is ScrollViewer)
                    return (ScrollViewer)child;

                child = GetScrollViewer(child);
                if (child != null)
                    return (ScrollViewer)child;
            }
            // Null when the subtree holds no ScrollViewer.
            return null;
        }

        /// <summary>
        /// Synchronize scrolling service.
        /// </summary>
        private void ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var source = (ScrollViewer)sender;

            // Each axis is tested as its own flag, so one direction value can enable horizontal,
            // vertical or both.
            if (Direction.HasFlag(SynchronizeDirection.Horizontal))
            {
                var offset = source.HorizontalOffset;
                foreach (var destination in ScrollViewerList)
                {
                    // Tag gives back the same boxed object for the source itself, so only the
                    // source is skipped.
                    if (destination.Tag != source.Tag) destination.ScrollToHorizontalOffset(offset);
                }
            }

            if (Direction.HasFlag(SynchronizeDirection.Vertical))
            {
                var offset = source.VerticalOffset;
                foreach (var destination in ScrollViewerList)
                {
                    if (destination.Tag != source.Tag) destination.ScrollToVerticalOffset(offset);
                }
            }
        }
    }
}
