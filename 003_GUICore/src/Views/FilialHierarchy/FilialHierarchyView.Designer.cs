namespace GUI.Core.Views.FilialHierarchy
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Форма иерархии филиалов.
    /// </summary>
    public class FilialHierarchyView : GUI.Core.Documents.DocumentViewBase, IFilialHierarchyView
    {
        private IContainer components = null;

        private FilialHierarchyTreeView treeView;

        ///<summary>
        ///Создает новый экземпляр класса.
        ///</summary>
        public FilialHierarchyView()
            : base()
        {
            this.InitializeComponent();

            this.Presenter = new FilialHierarchyViewPresenter(this);

            this.treeView.TryDrop += this.tryDrop;
        }

        /// <summary>
        /// Перетаскивание элемента из одного места в другое.
        /// </summary>
        /// <param name="arg1">Элемент, который надо перетащить.</param>
        /// <param name="arg2">Куда перетаскиваем.</param>
        private void tryDrop(Contracts.DTO.FilialHierarchy.DtoFilialsHierarchy arg1, Contracts.DTO.FilialHierarchy.DtoFilialsHierarchy arg2)
        {
            if (this.TryDrop != null)
            {
                // перетаскиваем
                this.treeView.SaveNodesState();
                this.TryDrop.Invoke(arg1, arg2);
                this.treeView.RestoreNodeStates();
            }
        }

        /// <summary>
        /// Дерево филиалов для отображения.
        /// </summary>
        /// <value>Корневой узел дерева.</value>
        public TreeNode FilialsTree
        {
            set
            {
                this.treeView.Nodes.Clear();
                this.treeView.Nodes.Add(value);
            }
        }

        /// <summary>
        /// Двойной щелчок по узлу.
        /// </summary>
        public event Action<Contracts.DTO.FilialHierarchy.DtoFilialsHierarchy> NodeDoubleClick;

        /// <summary>
        /// Перетаскивание элемента из одного места в другое.
        /// </summary>
        public event Action<Contracts.DTO.FilialHierarchy.DtoFilialsHierarchy, Contracts.DTO.FilialHierarchy.DtoFilialsHierarchy> TryDrop;

        /// <summary>
        /// Отображает вопрос.
        /// </summary>
        /// <param name="text">Текст вопроса</param>
        /// <param name="buttons">Типы кнопок на панели сообщений.</param>
        /// <param name="icon">Значок, отображаемый на панели сообщений.</param>
        /// <param name="defaultButton">Кнопка по умолчанию на панели сообщений.</param>
        /// <returns>Результат DialogResult.</returns>
        public DialogResult Ask(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, "КИАСУО", buttons, icon, defaultButton);
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var node = e.Node as FilialHierarchyTreeNode;
            if (node != null && e.Button == MouseButtons.Left && this.NodeDoubleClick != null)
            {
                this.NodeDoubleClick(node.Filial);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeView = new FilialHierarchyTreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(521, 572);
            this.treeView.TabIndex = 0;
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // FilialHierarchyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "FilialHierarchyView";
            this.Size = new System.Drawing.Size(521, 572);
            this.ResumeLayout(false);
        }
    }
}
