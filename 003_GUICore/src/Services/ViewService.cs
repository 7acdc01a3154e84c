/*
 * Opens, reuses, closes and saves document views and tool pads held in two Spring.WinForms
 * workspaces, and keeps each user's window layout between sessions. Showing a view first loads its
 * document through the presenter and then places it in a workspace. If a view with the same
 * document type and title is already there, the new view is disposed and the old one activated.
 * Handlers attached when the workspaces are assigned keep a "*" on titles of unsaved documents and
 * ask about saving when a document closes. Layout, window state and a shifted clock are stored per
 * user name in application settings XML: read by InitializeLayout and written by OnAppClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using Contracts;
using Contracts.Exceptions;
using Contracts.DTO;
using Contracts.DTO.Orders;
using Contracts.DTO.Reports;
using Contracts.Services;
using Contracts.Utils;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Events;
using Spring.WinForms.Workspaces;
using GUI.Core.Documents;
using GUI.Core.QueryDesigner.Pad;
using GUI.Core.Services.RefreshFilters;
using GUI.Core.Views.Orders;
using GUI.Core.Views.Reports;
using GUI.Core.Views.Lkarta.Lkarta;
using GUI.Core.Views.KinderLkarta.Lkarta;
using GUI.Core.Views.OrdersPad;

namespace GUI.Core.Services
{
    /// <summary>
    /// ObjectFactory, PadService, ContextService and LogonService are injected through the setters
    /// at the end of the class, and the two workspaces through write-only properties. All of them
    /// must be assigned before any show, close or layout method runs.
    /// </summary>
    public class ViewService : IViewService
    {
        public Spring.WinForms.Workspaces.IWorkspace DocumentWorkspace
        {
            set
            {
                // Handlers are detached from the old workspace before they are attached to the new
                // one, so a replaced workspace stops calling back and no handler is attached
                // twice.
                if (documentWorkspace != value)
                {
                    if (documentWorkspace != null)
                    {
                        documentWorkspace.ViewClosed -= this.ViewClosed;
                        documentWorkspace.ViewClosing -= ViewClosing;
                        documentWorkspace.ActiveViewChanged -= this.ActiveViewChanged;
                    }
                    if (value != null)
                    {
                        value.ViewClosed += this.ViewClosed;
                        value.ViewClosing += ViewClosing;
                        value.ActiveViewChanged += this.ActiveViewChanged;
                    }

                    documentWorkspace = value;
                }
            }
        }

        /// <summary>
        /// Only ViewClosed is watched on the toolbox, so pads get no save prompt on closing and
        /// raise no ActiveDocumentChanged.
        /// </summary>
        public Spring.WinForms.Workspaces.IWorkspace ToolboxWorkspace
        {
            set
            {
                if (toolboxWorkspace != value)
                {
                    if (toolboxWorkspace != null)
                    {
                        toolboxWorkspace.ViewClosed -= ViewClosed;
                    }
                    if (value != null)
                    {
                        value.ViewClosed += ViewClosed;
                    }

                    toolboxWorkspace = value;
                }
            }
        }

        #region events

        public virtual event EventHandler<EventArgs<Control>> ActiveDocumentChanged;

        /// <summary>
        /// Passes the workspace's newly active view on to ActiveDocumentChanged subscribers as a
        /// Control, with the workspace as sender.
        /// </summary>
        private void ActiveViewChanged(object sender, ViewOperationEventArgs e)
        {
            if (ActiveDocumentChanged != null)
            {
                ActiveDocumentChanged(sender, new EventArgs<Control>(e.View));
            }
        }

        /// <summary>
        /// A null view cancels the close. Otherwise an abortable document is aborted before any
        /// save question, so it is aborted even if the user later cancels the close.
        /// </summary>
        private static void ViewClosing(object sender, ViewCancelableOperationEventArgs e)
        {
            if (e.View == null)
            {
                e.Cancel = true;
                return;
            }

            var doc = ((IDocumentView)e.View).Document;
            if (doc is IAbortable)
            {
                ((IAbortable)doc).Abort();
            }

            if (e.View is IEditableDocumentView)
            {
                var view = (IEditableDocumentView)e.View;

                IEditableDocument document = view.Document;
                if (document.IsDirty)
                {
                    DialogResult result = AskForDocumentSave();
                    // Cancel is reset here so that only the Yes-with-validation-failure case and
                    // the Cancel case below can keep the view open.
                    e.Cancel = false;
                    switch (result)
                    {
                        case DialogResult.No:
                            break;
                        // A validation failure on save keeps the view open so the user can correct
                        // the data. Any other exception from SaveDocument propagates out of the
                        // handler.
                        case DialogResult.Yes:
                            try
                            {
                                document.SaveDocument();
                            }
                            catch (IxmenexValidationException)
                            {
                                e.Cancel = true;
                            }
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            return;
                        // A Yes/No/Cancel box returns only the three handled results, so any other
                        // value is treated as an error.
                        default:
                            throw new IxmenexException("Invalid result");
                    }
                }
            }
        }

        private static DialogResult AskForDocumentSave()
        {
            return MessageBox.Show("У вас остались не сохраненные данные, сохранить?",
                                   "Предупреждение",
                                   MessageBoxButtons.YesNoCancel);
        }

        /// <summary>
        /// Detaches the DirtyChanged handler that ShowInWorkspace attached. Without this, later
        /// flag changes of a closed document would reach DirtyChanged, which throws when it finds
        /// no matching view. Clearing ordersPad makes ShowOrdersPad create a fresh pad next time.
        /// </summary>
        protected virtual void ViewClosed(object sender, ViewOperationEventArgs e)
        {
            if (e.View is IEditableDocumentView)
            {
                var view = (IEditableDocumentView)e.View;
                var documentView = (IEditableDocumentView)view;
                documentView.Document.IsDirtyChanged -= DirtyChanged;

                var document = ((IEditableDocumentView)e.View).Document;
                if (document is OrdersPadViewPresenter)
                {
                    ordersPad = null;
                }
            }
        }
        #endregion

        #region IViewService Members

        /// <summary>
        /// The document is loaded before ShowInWorkspace because the duplicate check there reads
        /// the document's Type and Title after loading.
        /// </summary>
        public void ShowDocument(IDocumentView view, object obj)
        {
            view.Document.LoadDocument(obj);
            ShowInWorkspace(documentWorkspace, view);
        }

        public void ShowDocument(IDocumentView view, Func<object> getter)
        {
            view.Document.LoadDocument(getter);
            ShowInWorkspace(documentWorkspace, view);
        }

        /// <summary>
        /// The view id is an object name resolved by ObjectFactory, which returns a new view that
        /// has not yet been loaded.
        /// </summary>
        public void ShowDocument(string viewId, object obj)
        {
            var view = ObjectFactory.GetObject<IDocumentView>(viewId);
            ShowDocument(view, obj);
        }

        public void ShowDocument(string viewId, Func<object> getter)
        {
            IDocumentView view = ObjectFactory.GetObject<IDocumentView>(viewId);
            ShowDocument(view, getter);
        }

        /// <summary>
        /// beforeShow runs on the fresh view before LoadDocument, so whatever it sets on the view
        /// is already in place while the document loads.
        /// </summary>
        public void ShowDocument(string viewId, Func<object> getter, Action<IDocumentView> beforeShow)
        {
            IDocumentView view = ObjectFactory.GetObject<IDocumentView>(viewId);
            if (beforeShow != null) 
                beforeShow(view);
            ShowDocument(view, getter);
        }

        /// <summary>
        /// A document opened by its id alone is loaded with no argument, as a pad is, so that its
        /// presenter fills it.
        /// </summary>
        public void ShowDocument(string viewId)
        {
            // The cast selects the object overload. An uncast null would bind to the more specific
            // Func<object> overload.
            ShowDocument(viewId, (object) null);
        }

        /// <summary>
        /// A document shown without an argument is loaded with none.
        /// </summary>
        /// <summary>
        /// A document shown without an object is loaded with none.
        /// </summary>
        public void ShowDocument(IDocumentView view)
        {
            // The cast selects the object overload rather than the Func<object> one.
            ShowDocument(view, (object)null);
        }

        private void ShowInWorkspace(IWorkspace workspace, IDocumentView view)
        {
            // Looks for a view already open in this workspace whose document has the same Type and
            // full Title.
            var existView = findViewWithSameDocument(workspace, view.Document);
            if (existView == null)
            {
                // The dirty handler is attached only to views that actually get shown. Its
                // counterpart is removed in ViewClosed.
                if (view is IEditableDocumentView)
                {
                    var documentView = (IEditableDocumentView)view;
                    documentView.Document.IsDirtyChanged += DirtyChanged;
                }

                // If the view has no icon of its own, the document's Icon string names a Bitmap
                // object in the Spring context, which is looked up and used instead.
                var icon = view.Icon;
                if (icon == null && !string.IsNullOrEmpty(view.Document.Icon))
                {
                    icon = (Bitmap)ContextRegistry.GetContext()[view.Document.Icon];
                }
                
                // Later icon changes are pushed to the workspace tab by viewIconChanged.
                view.IconChanged += viewIconChanged;
                workspace.Show((Control)view, view.GetActualTitle(), icon);
            }
            else
            {
                // The newly built and already loaded view is dropped in favour of the open one.
                // For example, opening the same worker card twice disposes the second
                // WorkerCardView and brings the first to the front.
                dispose(view);
                Activate(workspace, (Control)existView);
            }
        }

        /// <summary>
        /// Searches the document workspace first, then the toolbox. A view in neither workspace is
        /// ignored.
        /// </summary>
        private void viewIconChanged(IDocumentView view)
        {
            var viewControl = (Control)view;
            if (documentWorkspace.Views.Contains(viewControl))
            {
                documentWorkspace.SetIcon(viewControl, view.Icon);
            }
            else
            if (toolboxWorkspace.Views.Contains(viewControl))
            {
                toolboxWorkspace.SetIcon(viewControl, view.Icon);
            }
        }

        private static void dispose(object o)
        {
            if (o is IDisposable)
            {
                ((IDisposable)o).Dispose();
            }
        }

        /// <summary>
        /// Compares the full Title, including any id part after Utils.IdSeparator. Two documents
        /// with the same display title but different ids therefore both stay open. Returns the
        /// first match, or null.
        /// </summary>
        private static IDocumentView findViewWithSameDocument(IWorkspace workspace, IDocument match)
        {
            return (from view in workspace.Views.GetViews<IDocumentView>()
                    where
                        view.Document.Type == match.Type &&
                        view.Document.Title == match.Title
                    select view).FirstOrDefault();
        }

        /// <summary>
        /// Despite its name, it filters by Title: it lazily yields the document of each view whose
        /// title matches the regex and skips controls that are not document views.
        /// </summary>
        private static IEnumerable<IDocument> findDocumentsByType(IWorkspace workspace, Regex regexp)
        {
            foreach (Control control in workspace.Views)
            {
                var view = control as IDocumentView;
                if (view != null)
                {
                    string title = view.Document.Title;
                    if (regexp.Match(title).Success)
                    {
                        yield return view.Document;
                    }
                }
            }
        }

        private void DirtyChanged(object sender, EventArgs e)
        {
            var document = (IEditableDocument)sender;
            // Only the document workspace is searched. SingleOrDefault throws if two editable
            // views share the same document instance.
            var view = (Control)(from v in documentWorkspace.Views.GetViews<IEditableDocumentView>()
                                  where v.Document == document
                                  select v).SingleOrDefault();
            if (view == null)
            {
                throw new IxmenexException(string.Format("Получено изменение флага IsDirty от закрытой view. Тип документа - {0}", document.GetType()));
            }

            var title = ((IDocumentView)view).GetActualTitle();
            // The display title gets "*" while the document is dirty and loses it once the flag
            // clears. For example, "Report" becomes "Report*" and then "Report" again after
            // saving.
            documentWorkspace.SetTitle(view, document.IsDirty ? title + "*" : title);
        }

        /// <summary>
        /// Pads are always loaded with a null argument and go through the same duplicate check, but
        /// in the toolbox workspace.
        /// </summary>
        public virtual void ShowPad(IDocumentView view)
        {
            view.Document.LoadDocument(null);
            ShowInWorkspace(toolboxWorkspace, view);
        }

        public virtual void ShowPad(string viewId)
        {
            var view = PadService.GetPad(viewId);
            ShowPad(view);
        }

        /// <summary>
        /// Hosts a plain control in a temporary dialog sized to the control. The result is whatever
        /// DialogResult the form ends with. Disposing the form also disposes the hosted view, so
        /// the view cannot be shown again.
        /// </summary>
        private static DialogResult ShowModalReadonlyView(Control view, string title)
        {
            using (var form = new Form())
            {
                form.Text = title;
                form.ClientSize = view.Size;
                form.StartPosition = FormStartPosition.CenterParent;

                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.ShowDialog();
                return form.DialogResult;
            }
        }

        private static DialogResult ShowModalEditableView(IEditableDocumentView view)
        {
            using (var form = new ModalEditableDocumentForm(view))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();
                return form.DialogResult;
            }
        }

        /// <summary>
        /// Same as ShowModalEditableView, except the form's SetTimer receives the seconds before
        /// the dialog opens.
        /// </summary>
        private static DialogResult ShowModalEditableViewWithTimer(IEditableDocumentView view, int secs)
        {
            using (var form = new ModalEditableDocumentForm(view))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.SetTimer(secs);
                form.ShowDialog();
                return form.DialogResult;
            }
        }

        /// <summary>
        /// A document view is loaded with obj and shown with its document's own title, so the title
        /// argument is ignored. A plain control ignores obj and is shown with the given title.
        /// </summary>
        public virtual DialogResult ShowModal(string viewId, object obj, string title)
        {
            var view = ObjectFactory.GetObject<Control>(viewId);
            var documentView = view as IDocumentView;
            if (documentView != null)
            {
                return ShowModal(documentView, obj);
            }
            
            return ShowModalReadonlyView(view, title);
        }

        public DialogResult ShowModal(string viewId, object obj)
        {
            return ShowModal(viewId, obj, string.Empty);
        }

        public virtual DialogResult ShowModal(IDocumentView view, object obj)
        {
            view.Document.LoadDocument(obj);
            return ShowModal(view);
        }

        public DialogResult ShowModal(IDocumentView view)
        {
            // Editable views get the editable dialog. Others are shown with the raw
            // Document.Title, which still includes any id part.
            return (view is IEditableDocumentView)
                       ? ShowModalEditableView((IEditableDocumentView)view)
                       : ShowModalReadonlyView((Control)view, view.Document.Title);
        }

        /// <summary>
        /// The timer applies only to editable views. Read-only views ignore secs.
        /// </summary>
        public DialogResult ShowModalWithTimer(IDocumentView view, object obj, int secs)
        {
            view.Document.LoadDocument(obj);
            return (view is IEditableDocumentView)
                       ? ShowModalEditableViewWithTimer((IEditableDocumentView)view, secs)
                       : ShowModalReadonlyView((Control)view, view.Document.Title);
        }

        private static void Activate(IWorkspace workspace, Control view)
        {
            workspace.Activate(view);
        }
        #endregion
        #region IViewService Members
        public IDocumentView ActiveDocumentView
        {
            // Returns null when no view is active, and throws InvalidCastException if the active
            // view is not an IDocumentView.
            get { return (IDocumentView)documentWorkspace.ActiveView; }
        }

        /// <summary>
        /// Saves each dirty editable document in the document workspace. A validation failure on
        /// one document is swallowed so the rest are still attempted. Pads in the toolbox are not
        /// saved.
        /// </summary>
        public void SaveDocuments()
        {
            foreach (var view in documentWorkspace.Views.GetViews<IEditableDocumentView>())
            {
                var document = view.Document;
                if (!document.IsDirty)
                    continue;

                try
                {
                    document.SaveDocument();
                }
                catch (IxmenexValidationException)
                { }
            }
        }

        /// <summary>
        /// The view is created directly rather than through ObjectFactory, and the student id is
        /// passed as the load argument.
        /// </summary>
        public void ShowLKarta(long studentId)
        {
            IDocumentView view = new LkartaView();
            ShowDocument(view, studentId);
        }

        public void ShowKinderLKarta(long studentId)
        {
            IDocumentView view = new KinderLkartaView();
            ShowDocument(view, studentId);
        }

        public void ShowOrder(string viewId, DtoBaseOrder order, OrderViewMode mode)
        {
            // Mode is set before ShowDocument loads the order, so the view already has its mode
            // during LoadDocument.
            var view = ObjectFactory.GetObject<IOrderInfoView>(viewId);
            view.Mode = mode;
            ShowDocument(view, order);
        }

        public void ShowOrder(DtoBaseOrder order, OrderViewMode mode)
        {
            string viewId;
            // Student categories are checked first, so a key listed in both categories opens
            // StudentOrderView. A key in neither category opens CancelOrderView.
            if (OrderCategory.StudentOrders.Contains(order.OrderInfo.OrderType.Key))
            {
                viewId = "StudentOrderView";
            }
            else if (OrderCategory.WorkerOrders.Contains(order.OrderInfo.OrderType.Key))
            {
                viewId = "WorkerOrderView";
            }
            else
            {
                viewId = "CancelOrderView";
            }

            ShowOrder(viewId, order, mode);
        }

        /// <summary>
        /// Opens the print form as a modal dialog after loading it with the order, and returns the
        /// dialog's result.
        /// </summary>
        public DialogResult ShowOrderReportForm(DtoBaseOrder order, OrderViewMode mode)
        {
            IOrderPrintFormView view = ObjectFactory.GetObject<IOrderPrintFormView>("OrderPrintFormView");
            view.Mode = mode;
            return ShowModal(view, order);
        }

        public void ShowWorker(long workerId)
        {
            ShowDocument("WorkerCardView", workerId);
        }
        
        public void AddStudentsToOrdersPad(ICollection<IHasId> ids)
        {
            // ShowOrdersPad runs first so that ordersPad refers to an open pad before the ids are
            // handed to it.
            ShowOrdersPad();
            ordersPad.AcceptStudents(ids);
        }

        /// <summary>
        /// The cached presenter is set here, by CreateContent when a saved layout restores the pad,
        /// and cleared by ViewClosed. While it is set, the existing pad is only activated.
        /// </summary>
        public void ShowOrdersPad()
        {
            if (ordersPad == null)
            {
                var view = PadService.GetPad("OrdersPadView");
                ShowPad(view);
                ordersPad = (OrdersPadViewPresenter)view.Document;
            }
            else
            {
                toolboxWorkspace.Activate((Control)ordersPad.View);
            }
        }

        public void AddWorkersToOrdersPad(ICollection<IHasId> ids)
        {
            ShowOrdersPad();
            ordersPad.AcceptWorkers(ids);
        }

        public void RefreshByFilters(IEnumerable<IRefreshFilter> filters)
        {
            var documentViews = documentWorkspace.Views.GetViews<IDocumentView>();
            var toolboxViews = toolboxWorkspace.Views.GetViews<IDocumentView>();
            
            // Document views are visited before toolbox views. Each view whose filters pass
            // IsValid has its document reloaded in place.
            var views = documentViews.Concat(toolboxViews);

            foreach (var view in views)
            {
                if (filters.IsValid(view))
                    view.Document.ReloadDocument();
            }
        }

        public void RefreshByFilters(params IRefreshFilter[] filters)
        {
            // The cast is needed: an uncast array would bind back to this params overload and call
            // it again without end.
            RefreshByFilters((IEnumerable<IRefreshFilter>) filters);
        }

        public bool CloseAllViews()
        {
            // The views are copied first because closing them changes the workspace's collection
            // during the loop.
            var list = new List<Control>(documentWorkspace.Views);
            // Sort order: editable views come first, with dirty ones ahead of clean ones (the
            // negated bool CompareTo puts true first), then all other views. For example,
            // [read-only A, clean B, dirty C] becomes [C, B, A], so the save prompts come first.
            list.Sort((Control x, Control y) =>
                      {
                          IEditableDocumentView editableDocumentViewX = x as IEditableDocumentView;
                          IEditableDocumentView editableDocumentViewY = y as IEditableDocumentView;
                          if (editableDocumentViewX != null && editableDocumentViewY != null)
                          {
                              return -editableDocumentViewX.Document.IsDirty.CompareTo(editableDocumentViewY.Document.IsDirty);
                          }
                          if (editableDocumentViewX != null)
                          {
                              return -1;
                          }
                          if (editableDocumentViewY != null)
                          {
                              return 1;
                          }
                          return 0;
                      });

            foreach (Control view in list)
            {
                // Each close goes through ViewClosing. The first refusal stops the loop and
                // returns false, leaving the remaining views open.
                if (!documentWorkspace.Close(view))
                    return false;
            }

            return true;
        }

        public void ShowReportForm(Func<DtoReport> report)
        {
            IReportPrintView view = ObjectFactory.GetObject<IReportPrintView>("ReportPrintView");
            // The cast selects the object overload, so the delegate itself is passed to
            // LoadDocument as the load argument.
            ShowDocument(view, (object)report);
        }

        public void RefreshDiagramListInQueryDesignerPad()
        {
            // Picks every toolbox view implementing IQueryDesignerPadView and reloads its
            // document. The Cast expects each of them to be an IDocumentView.
            var diagramListPads = toolboxWorkspace.Views
                .Where(v => v is IQueryDesignerPadView)
                .Cast<IDocumentView>();
            foreach (var pad in diagramListPads)
            {
                pad.Document.ReloadDocument();
            }
        }

        public void InitializeLayout(string title)
        {
            // Upgrade copies settings saved under an earlier application version into the current
            // one. The Upgraded flag makes this happen only once.
            if (!Properties.Settings.Default.Upgraded)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.Upgraded = true;
                Properties.Settings.Default.Save();
            }

            // The user name must be set before LoadUserSettings, because stored settings are
            // looked up by this name.
            currentUserName = ContextService.CurrentUser.Name;
            var userSettings = LoadUserSettings();
            // The last session ended with a shifted clock, so the user is offered to keep working
            // at the saved date. No is the default button. Answering No clears the flag and saves
            // at once, so the question is not asked again.
            if (userSettings.UseCustomDate)
            {
                DialogResult dialogResult = MessageBox.Show(
                    "Предыдущий сеанс закончен со сдвигом времени." + Environment.NewLine +
                    "Продолжить работать '" + userSettings.CustomDate + "' ?", 
                    "Смещение времени",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (dialogResult == DialogResult.Yes)
                {
                    ContextService.Now = userSettings.CustomDate;
                }
                else
                {
                    userSettings.UseCustomDate = false;
                    SaveUserSettings(userSettings);
                }

            }

            // A saved pad layout is written to a memory stream and replayed. CreateContent
            // rebuilds each pad from its stored id. Without a saved layout, only the window state
            // and bounds are applied.
            if (userSettings.Pads != null)
            {
                using (Stream stream = new MemoryStream())
                {
                    userSettings.Pads.Save(stream);
                    // Rewinds the stream so the layout is read from the start.
                    stream.Position = 0;

                    App.Instance.InitializeLayout(
                        title,
                        stream,
                        CreateContent,
                        userSettings.FormWindowState,
                        userSettings.FormBounds);
                }
            }
            else
            {
                App.Instance.InitializeLayout(
                    title,
                    userSettings.FormWindowState,
                    userSettings.FormBounds);
            }
        }

        /// <summary>
        /// Application close is cancelled if any document view refuses to close. Otherwise the
        /// current layout replaces the stored settings, which are built fresh rather than merged.
        /// </summary>
        public void OnAppClose(CancelEventArgs e)
        {
            bool closeAllPads = CloseAllViews();
            if (closeAllPads)
            {
                FormWindowState formWindowState;
                Rectangle formBounds;
                var doc = new XmlDocument();
                using (Stream stream = new MemoryStream())
                {
                    App.Instance.GetLayout(stream, out formWindowState, out formBounds);
                    // Rewinds the stream so XmlDocument.Load reads the layout that GetLayout just
                    // wrote.
                    stream.Position = 0;
                    doc.Load(stream);
                }
                var userSettings = new UserSettings { FormWindowState = formWindowState, FormBounds = formBounds, Pads = doc };

                TimeSpan tdif;
                try {
                    tdif = ContextService.TimeDiff;
                } catch (System.Net.Sockets.SocketException) {
                    // A socket failure while reading the time difference counts as no shift.
                    tdif = new TimeSpan(0);
                }

                // A shift of more than 3 seconds in either direction is remembered. For example,
                // -10 s gives 10 > 3, so CustomDate is set to the current ContextService.Now. A
                // shift of 2 s is not remembered.
                if (Math.Abs(tdif.TotalSeconds) > 3)
                {
                    userSettings.UseCustomDate  = true;
                    userSettings.CustomDate     = ContextService.Now;
                }
                else
                {
                    userSettings.UseCustomDate = false;
                }
                SaveUserSettings(userSettings);
                // Logout failures are swallowed so they cannot block the application from closing.
                try {
                    LogonService.Logout();
                } catch (Exception) {
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Creates the UsersSettings root on first use. The settings are serialized without
        /// namespace declarations (the empty prefix/namespace pair), wrapped in CDATA inside a
        /// UserSettings element named after the current user, and then stored in the application
        /// settings.
        /// </summary>
        private void SaveUserSettings(UserSettings userSettings)
        {
            if (Properties.Settings.Default.UsersSettings == null)
            {
                Properties.Settings.Default.UsersSettings = new XmlDocument();
                XmlNode xmlNode = Properties.Settings.Default.UsersSettings.CreateNode(XmlNodeType.Element, "UsersSettings", string.Empty);
                Properties.Settings.Default.UsersSettings.AppendChild(xmlNode);
            }

            string str;
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings), string.Empty);
            using (StringWriter writer = new StringWriter())
            {
                var ns = new XmlSerializerNamespaces();
                ns.Add("", "");
                serializer.Serialize(writer, userSettings, ns);
                str = writer.ToString();
            }

            XmlNode settingsNode = Properties.Settings.Default.UsersSettings.SelectSingleNode("/UsersSettings");
            XmlElement userSettingsNode = Properties.Settings.Default.UsersSettings.CreateElement("UserSettings");
            userSettingsNode.Attributes.Append(Properties.Settings.Default.UsersSettings.CreateAttribute("Name"));
            userSettingsNode.Attributes["Name"].Value = currentUserName;
            XmlCDataSection cdata = Properties.Settings.Default.UsersSettings.CreateCDataSection(str);
            userSettingsNode.AppendChild(cdata);

            settingsNode.AppendChild(userSettingsNode);

            XmlNode currentUserSettings = GetUserSettingsNode();
            // Any element already stored for this user is replaced, so each name keeps a single
            // entry.
            if (currentUserSettings != null)
            {
                settingsNode.ReplaceChild(userSettingsNode, currentUserSettings);
            }
            else
            {
                settingsNode.AppendChild(userSettingsNode);
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Returns default settings (Normal state, 0,0,800,600 bounds, no custom date, null Pads)
        /// when nothing is stored, when no entry exists for the user, or when no CDATA section
        /// deserializes. The first CDATA section that deserializes wins; serializer errors skip to
        /// the next one.
        /// </summary>
        private UserSettings LoadUserSettings()
        {
            UserSettings userSettings = new UserSettings();
            if (Properties.Settings.Default.UsersSettings != null)
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(UserSettings), string.Empty);
                XmlNode currentUserSettingsNode = GetUserSettingsNode();
                if (currentUserSettingsNode != null)
                {

                    foreach (XmlNode textNode in currentUserSettingsNode.ChildNodes)
                    {
                        if (textNode.NodeType == XmlNodeType.CDATA)
                        {
                            using (StringReader reader = new StringReader(textNode.Value))
                            {
                                try
                                {
                                    userSettings = (UserSettings)deserializer.Deserialize(reader);
                                    break;
                                }
                                catch (InvalidOperationException)
                                {
                                }
                            }
                        }
                    }
                }
            }
            return userSettings;
        }

        /// <summary>
        /// Callers must make sure UsersSettings is not null. A null user name is matched as an
        /// empty string. The first UserSettings element whose Name attribute equals the name is
        /// returned, or null.
        /// </summary>
        private XmlNode GetUserSettingsNode()
        {
            string userName = currentUserName ?? string.Empty;
            XmlNodeList userSettingsNodes = Properties.Settings.Default.UsersSettings.SelectNodes("/UsersSettings/UserSettings");
            if (userSettingsNodes != null)
            {
                foreach (XmlNode node in userSettingsNodes)
                {
                    XmlAttribute nameAttribute = node.Attributes == null ? null : node.Attributes["Name"];
                    if (nameAttribute != null && nameAttribute.Value == userName)
                        return node;
                }
            }
            return null;
        }

        public void CloseActiveDocument()
        {
            // Closing goes through ViewClosing, so a dirty active document still gets the save
            // prompt.
            documentWorkspace.Close(documentWorkspace.ActiveView);
        }

        #endregion

        #region Единственное назначение метода - уменьшить связность

        /// <summary>
        /// Resolves a view by id without loading or showing it.
        /// </summary>
        public T GetView<T>(string viewId) where T : IDocumentView
        {
            return ObjectFactory.GetObject<T>(viewId);
        }
        #endregion

        /// <summary>
        /// Called once per stored pad id while a saved layout is restored. The pad id is the part
        /// after the last '.'. For example, "Pads.OrdersPadView" gives "OrdersPadView", and an id
        /// without a dot is used whole, since -1 + 1 = 0.
        /// </summary>
        private ViewInfo CreateContent(string id)
        {
            var info = new ViewInfo();
    
            IDocumentView view = PadService.GetPad(id.Substring(id.LastIndexOf(".") + 1));
            // If PadService returns null, the info is returned with a null View and no title or
            // icon.
            if (view != null)
            {
                view.Document.LoadDocument(null);

                info.Title = view.GetActualTitle();
                info.Icon = view.Icon;

                if (view.Document is OrdersPadViewPresenter)
                {
                    // A restored orders pad is cached so ShowOrdersPad activates it instead of
                    // opening a second one.
                    ordersPad = (OrdersPadViewPresenter)view.Document;
                }
            }

            info.View = (Control)view;
            return info;
        }

        public Client.Services.ObjectFactory ObjectFactory { private get; set; }
        public IPadService PadService { private get; set; }
        public IContextService ContextService { private get; set; }
        public ILogonService LogonService { private get; set; }

        /// <summary>
        /// Assigned through the DocumentWorkspace property, which also wires the closing, closed
        /// and active-view handlers.
        /// </summary>
        private IWorkspace documentWorkspace;
        private IWorkspace toolboxWorkspace;
        /// <summary>
        /// The presenter of the open orders pad, or null when none is open.
        /// </summary>
        private OrdersPadViewPresenter ordersPad;
        /// <summary>
        /// Key under which this user's settings are stored. It is set in InitializeLayout.
        /// </summary>
        private string currentUserName;
    }

    #region Extension

    public static class IDocumentExtensions
    {
        public static string GetActualTitle(this IDocumentView view) 
        {
            // For a title made of a display part, Utils.IdSeparator and an id, only the part
            // before the first separator is returned. A title without a separator is returned
            // whole.
            int id = view.Document.Title.IndexOf(Utils.IdSeparator);
            return id == -1 ? view.Document.Title : view.Document.Title.Substring(0, id);
        }

        /// <summary>
        /// Lazily yields the controls that are T and skips the rest, so the result reflects the
        /// collection at the time it is enumerated.
        /// </summary>
        public static IEnumerable<T> GetViews<T>(this IEnumerable<Control> views)
            where T: class, IDocumentView
        {
            foreach (var view in views)
            {
                var typedView = view as T;
                if (typedView != null)
                    yield return typedView;
            }
        }
    }
    #endregion
}

namespace GUI.Core
{
    #region UserSettings
    /// <summary>
    /// Per-user state persisted by XmlSerializer, which uses the public parameterless constructor
    /// and the public read/write properties. The constructor defaults apply whenever nothing is
    /// stored.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        public bool UseCustomDate { get; set; }
        /// <summary>
        /// Only meaningful while UseCustomDate is true. InitializeLayout then offers it as the
        /// value for ContextService.Now.
        /// </summary>
        public DateTime CustomDate { get; set; }

        public FormWindowState FormWindowState { get; set; }

        public Rectangle  FormBounds { get; set; }

        /// <summary>
        /// Docking layout XML captured by App.Instance.GetLayout on close. Null means no saved
        /// layout, and the default layout is used.
        /// </summary>
        public XmlDocument Pads { get; set; }

        public UserSettings()
        {
            FormWindowState = FormWindowState.Normal;
            FormBounds = new Rectangle(0, 0, 800, 600);
        }
    }
    #endregion
}
