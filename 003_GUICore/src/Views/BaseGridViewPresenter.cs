/*
 * Serves as the base for documents that edit a list of TDto rows in a grid view. Attaching a view
 * subscribes its double-click, add and remove events and pushes the column style and context menu
 * into it. Loading takes either a list or a Func<object> that yields one, and saving validates and
 * returns the grid's current list. Subclasses set Style in their constructor before the view is
 * attached. They override the add, remove and double-click handlers, and may override View to
 * change the toolbar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.WinForms.Events;
using VelneLin;
using EventArgs = System.EventArgs;

namespace GUI.Core.Views
{
    public class BaseGridViewPresenter<TDto> : EditableDocument
    {
        protected IBaseGridView<TDto> view;
        private ClassDisplayStyle style;
        protected ContextMenuStrip contextMenu;
        protected ClassDisplayStyle Style
        {
            get { return style; }
            set
            {
                // A null value is ignored, so a style that was already set cannot be cleared by
                // assigning null.
                if (value != null)
                {
                    style = value;
                }
            }
        }

        public IIconService IconService { protected get; set; }

        public IViewService ViewService { protected get; set; }
        
        protected string title = "";

        public BaseGridViewPresenter()
        {
        }

        public BaseGridViewPresenter(ClassDisplayStyle style)
        {
            Style = style;
        }

        public virtual IBaseGridView<TDto> View
        {
            set { SetView(value); }
        }

        protected void SetView(IBaseGridView<TDto> value)
        {
            // Assigning the same view again does nothing. A different view has its double-click
            // handler removed from the old view before the new one is wired.
            if (view != value)
            {
                if (view != null)
                {
                    view.DoubleClickReactionNeeded -= ViewDoubleClickReactionNeeded;
                }
                
                view = value;
                if (view != null)
                {
                    base.SetView(view);
                    view.DoubleClickReactionNeeded += ViewDoubleClickReactionNeeded;
                    view.AddRecordClick += ViewAddRecordClick;
                    view.RemoveRecordClick += ViewRemoveRecordClick;
                    // A style must already be set when a view is attached, so subclasses assign
                    // Style in their constructors.
                    KAssert.IsNotNull(Style);
                    view.Style = Style;
                    // contextMenu is pushed only at attach time, so a subclass must fill it before
                    // the view is set for the grid to get it.
                    view.GridContextMenu = contextMenu;
                }
            }
        }

        protected virtual void ViewRemoveRecordClick(object sender, Spring.WinForms.Events.EventArgs<ICollection<TDto>> e)
        {
        }

        protected virtual void ViewAddRecordClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The default reaction to a double-click only redraws the grid.
        /// </summary>
        protected virtual void ViewDoubleClickReactionNeeded(object sender, Spring.WinForms.Events.EventArgs<TDto> e)
        {
            view.InvalidateGrid();
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            return view.DataList;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // A factory can be passed so the data is fetched only when the document loads. Its
            // result is treated like a directly passed value. The cast needs an IList<TDto>: null
            // passes through as null, while any other type throws.
            if (obj is Func<object>)
            {
                obj = ((Func<object>) obj).Invoke();
            }
            view.DataList = (IList<TDto>) obj;
        }
    }
}
