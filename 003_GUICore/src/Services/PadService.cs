/*
 * Builds a pad view by its string id after checking that the logged-in user holds at least one
 * privilege listed for that id. Two tables keyed by the same ids drive it: one gives a factory
 * delegate, the other the allowed privileges. An id must appear in both tables. Pads implementing
 * IPersistentPad are told their id so they can be restored later.
 */
using System.Collections.Generic;
using Client;
using Client.Services;
using Contracts;
using Contracts.DTO;
using Contracts.Exceptions;
using GUI.Core.Documents;
using GUI.Core.Views;
using GUI.Core.Views.LessonsPad;
using GUI.Core.Views.OrdersPad;
using GUI.Core.Views.StudyPlan.StudyPlanPad;
using Spring.WinForms.Workspaces.Weifenluo;

namespace GUI.Core.Services {
    public class PadService : IPadService {
		/// <summary>
		/// Each factory receives the pad id; only the Spring-backed one uses it, as the object
		/// name.
		/// </summary>
		public delegate IDocumentView documentDelegate(string Id);

		public ObjectFactory ObjectFactory { private get; set; }
        public IconService IconService { private get; set; }

        /// <summary>
        /// Five ids resolve from the container under the same name; three construct their views
        /// directly.
        /// </summary>
        private readonly IDictionary<string, documentDelegate> pads;
        /// <summary>
        /// Each array lists alternatives: holding any one privilege is enough.
        /// </summary>
        private readonly IDictionary<string, Privilege[]> padPrivileges ;

        public PadService() {
            // The lambdas run on each GetPad call, so every call creates a new view instance.
            pads = new Dictionary<string, documentDelegate>() {
                {"StudersPadView", getFromSpringDelegate },
                {"KinderPadView", getFromSpringDelegate},
                {"WorkersPadView", getFromSpringDelegate},
                {"SchoolClassListView", getFromSpringDelegate},
                {"QueryDesignerPadView", getFromSpringDelegate},
                {"LessonsPadView", id => new BaseGridView<DtoSubject, LessonsPadPresenter>()},
                {"OrdersPadView", id => new OrdersPadView()},
                {"StudyPlanPadView", id => new StudyPlanPadView(IconService)}
            };

            padPrivileges = new Dictionary<string, Privilege[]>() {
                {"StudersPadView", new[] {Privilege.SryUser}},
                {"KinderPadView", new[] {Privilege.KinderUser, Privilege.KinderAdmin}},
                {"WorkersPadView", new[] {Privilege.BryUser}},
                {"SchoolClassListView", new[] {Privilege.SryUser, Privilege.SchoolClassUser}},
                {"QueryDesignerPadView", new[] {Privilege.QueryDesignerUser}},
                {"LessonsPadView", new[] {Privilege.DictionaryUser}},
                {"OrdersPadView", new[] {Privilege.OrdersUser}},
                {"StudyPlanPadView", new[] {Privilege.RuprUser}},
            };
        }

        /// <summary>
        /// The pad id doubles as the container object name, so these ids must match object
        /// definitions.
        /// </summary>
        private IDocumentView getFromSpringDelegate(string id) {
            return ObjectFactory.GetObject<IDocumentView>(id);
        }

        public IDocumentView GetPad(string padId) {
            // An id known to only one of the two tables is treated as unknown and raises
            // IxmenexException.
            if (pads.ContainsKey(padId) && padPrivileges.ContainsKey(padId)) {
                var hostInfo = RemoteHostInfo.Instance;
                if (hostInfo.User.HasAnyPrivilege(padPrivileges[padId])) {
                    var result = pads[padId].Invoke(padId);
                    // The id is stored after creation so a persisted layout can ask for the same
                    // pad again.
                    if (result is IPersistentPad) {
                        (result as IPersistentPad).PersistPadId = padId;
                    }
                    return result;
                } else {
                    throw new InsufficientPrivilegeException();
                }
            } else {
                throw new IxmenexException("Нет такого пада");
            }
        }
    }
}
