/*
 * Shows the filial hierarchy as a tree and turns the view's drop and double-click events into
 * service calls. Loading fetches the whole hierarchy from MuoService and builds nested tree nodes
 * through the recursive MakeTree. The constructor subscribes to the view's TryDrop and
 * NodeDoubleClick events. Every drop that changes data ends in ReloadDocument, so the tree is
 * rebuilt from the service instead of being edited in place. MuoService and ViewService are used
 * without null checks, so they must be set before loading or before the events fire.
 */
namespace GUI.Core.Views.FilialHierarchy
{
    using System;
    using System.Windows.Forms;

    using Contracts.DTO;
    using Contracts.DTO.FilialHierarchy;
    using Contracts.Services;
    using Contracts.Utils;

    using GUI.Core.Documents;
    using GUI.Core.Services;

    /// <summary>
    /// Презентер для формы иерархии филиалов
    /// </summary>
    public class FilialHierarchyViewPresenter : Document
    {
        private readonly IFilialHierarchyView view;

        ///<summary>
        ///Создает новый экземпляр класса.
        ///</summary>
        public FilialHierarchyViewPresenter(IFilialHierarchyView view)
        {
            this.view = view;

            view.TryDrop += this.tryDrop;

            view.NodeDoubleClick += this.nodeDoubleClick;
        }

        /// <summary>
        /// Gets or sets the muo service.
        /// </summary>
        /// <value>The muo service.</value>
        public IMuoService MuoService { private get; set; }

        /// <summary>
        /// Gets or sets the view service.
        /// </summary>
        /// <value>The view service.</value>
        public IViewService ViewService { private get; set; }

        /// <summary>
        /// Obtains the title.
        /// </summary>
        /// <value></value>
        /// <returns>Document title.</returns>
        public override string Title
        {
            get { return "Иерархия филиалов"; }
        }

        /// <summary>
        /// Occurs on data loading.
        /// </summary>
        /// <param name="obj">Object to load</param>
        protected override void ReallyLoadDocument(object obj)
        {
            // The document takes no load argument; the tree always comes whole from the service.
            KAssert.IsNull(obj);

            DtoFilialsHierarchy dto = this.MuoService.GetFilialsHierarchy();
            this.view.FilialsTree = MakeTree(dto);
        }

        /// <summary>
        /// Двойной щелчок по узлу.
        /// </summary>
        /// <param name="obj">Узел.</param>
        private void nodeDoubleClick(DtoFilialsHierarchy obj)
        {
            // Only Filial nodes open a document; a null node or any other node type is ignored.
            if (!DtoIdentified.Equals(obj, null) && obj.Type == OuFilialHierarchyType.Filial)
            {
                DtoOuDocument ou = this.MuoService.GetFilialDocument(obj.Id);
                // The document is edited in a modal dialog and saved only on OK, so Cancel leaves
                // the service untouched.
                if (this.ViewService.ShowModal("EditOuDocumentView", ou, "Документ филиала") == DialogResult.OK)
                {
                    this.MuoService.SaveFilialDocument(ou);
                }
            }
        }

        /// <summary>
        /// Перетаскивание узлах древа
        /// </summary>
        /// <param name="arg1">Элемент, который перетаскиваем.</param>
        /// <param name="arg2">Элемент, куда перетаскиваем.</param>
        private void tryDrop(DtoFilialsHierarchy arg1, DtoFilialsHierarchy arg2)
        {
            // проверяем, можно ли
            if (DtoIdentified.Equals(arg1, arg2))
            {
                // Dropping a node onto itself does nothing.
                return;
            }

            // CanAccept decides which node types may take which; the tree node applies the same
            // test when it picks the drag effect.
            if (arg2.Type.CanAccept(arg1.Type))
            {
                // A filial dropped on the Muo node becomes an OU after confirmation; Button2,
                // Cancel, is the default button.
                if (arg2.Type == OuFilialHierarchyType.Muo && arg1.Type == OuFilialHierarchyType.Filial)
                {
                    // делаем ОУ
                    string text = string.Format("Сделать ОУ из '{0}' ?", arg1.ShortText);
                    if (this.view.Ask(text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        this.MuoService.MakeOuFromFilial(arg1.Id);
                        this.ReloadDocument();
                    }
                }
                else if (arg2.Type == OuFilialHierarchyType.Ou)
                {
                    // филиал в ОУ, 
                    if (arg1.Type == OuFilialHierarchyType.Ou)
                    {
                        // ОУ в филиал можно только в одном случае - если у ОУ нет филиалов
                        if (arg1.Ous.Count > 0)
                        {
                            // An OU that still has children cannot become a filial, so the user
                            // only gets a message.
                            string text = string.Format("Из '{0}' невозможно сделать филиал, так как у него есть филиалы", arg1.ShortText);
                            this.view.Ask(text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            // The user fills in a new, empty document, which is passed along with
                            // the target OU's id.
                            DtoOuDocument newFilialDoc = new DtoOuDocument();
                            if (this.ViewService.ShowModal("EditOuDocumentView", newFilialDoc, "Документ филиала") == DialogResult.OK)
                            {
                                this.MuoService.MakeFilialFromOu(arg1.Id, arg2.Id, newFilialDoc);
                                this.ReloadDocument();
                            }
                        }
                    }
                    else if (arg1.Type == OuFilialHierarchyType.Filial)
                    {
                        // filial -> ou
                        if (!arg2.Ous.Contains(arg1))
                        {
                            this.MuoService.MoveFilialToOtherOu(arg1.Id, arg2.Id);
                            this.ReloadDocument();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one node per DTO, recursing depth-first over Ous, so the tree mirrors the
        /// hierarchy; for example, a root with two OUs that each have one filial gives five nodes.
        /// </summary>
        private static FilialHierarchyTreeNode MakeTree(DtoFilialsHierarchy dto)
        {
            FilialHierarchyTreeNode node = new FilialHierarchyTreeNode(dto);
            foreach (DtoFilialsHierarchy son in dto.Ous)
            {
                node.Nodes.Add(MakeTree(son));
            }

            return node;
        }
    }
}
