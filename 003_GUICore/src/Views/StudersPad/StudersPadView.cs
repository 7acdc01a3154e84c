/*
 * Shows how many students there are of each type as a flat list of tree nodes, one node per type,
 * and turns a double click on a node into a request to list the students of that type. The
 * presenter created in the constructor receives that request through ShowStudentListByType and
 * supplies the counts through Students.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.StudersPad;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.StudersPad
{
    /// <summary>
    /// The student pad: one line per student type with its count; a double click opens the list of
    /// that type.
    /// </summary>
    public class StudersPadView : DocumentViewBase, IStudersPadView
    {
        private readonly StudentTypeDescription description = new StudentTypeDescription();
        private readonly TreeView typesView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        public StudersPadView()
        {
            Controls.Add(typesView);
            typesView.NodeMouseDoubleClick += (sender, e) =>
                {
                    if (ShowStudentListByType != null)
                        ShowStudentListByType(this, new EventArgs<StudentType>((StudentType)e.Node.Tag));
                };
            Presenter = new StudersPadViewPresenter(this);
        }

        public IDictionary<StudentType, int> Students
        {
            set
            {
                // Each assignment rebuilds all nodes from scratch; a null dictionary would throw
                // in the foreach.
                typesView.Nodes.Clear();
                foreach (var pair in value)
                {
                    // A node reads like "<type description> (12)", and its Tag keeps the
                    // StudentType key that the double-click handler casts back.
                    typesView.Nodes.Add(new TreeNode(string.Format("{0} ({1})", description.GetDescription(pair.Key), pair.Value)) { Tag = pair.Key });
                }
            }
        }

        public event EventHandler<EventArgs<StudentType>> ShowStudentListByType;
    }
}
