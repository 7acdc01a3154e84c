// Stand-in for the application server: the MUOs of the data file and the session's current MUO.
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.FilialHierarchy;
using Contracts.DTO.Muo;
using Contracts.Services;

namespace Server.Services
{
    public class MuoService : ServiceBase, IMuoService
    {
        public DtoMuo GetCurrent()
        {
            return Data.Muos.Single(muo => muo.Id == Data.MuoId);
        }

        public IList<DtoMuo> GetAll()
        {
            return Data.Muos.ToList();
        }

        /// <summary>
        /// The current MUO, its OUs under it and each OU's filials under the OU.
        /// </summary>
        public DtoFilialsHierarchy GetFilialsHierarchy()
        {
            var muo = GetCurrent();
            var ous = Data.OusOfMuo(muo.Id);
            Func<DtoOu, OuFilialHierarchyType, DtoFilialsHierarchy> node = (ou, type) => new DtoFilialsHierarchy
            {
                Id = ou.Id, Text = ou.Name, ShortText = ou.ShortName, Type = type, Ous = new List<DtoFilialsHierarchy>()
            };
            var root = new DtoFilialsHierarchy
            {
                Id = muo.Id, Text = muo.Name, ShortText = muo.Name, Type = OuFilialHierarchyType.Muo,
                Ous = new List<DtoFilialsHierarchy>()
            };
            foreach (var ou in ous.Where(o => !Data.FilialOu.ContainsKey(o.Id)))
            {
                var ouNode = node(ou, OuFilialHierarchyType.Ou);
                foreach (var filial in ous.Where(o => Data.FilialOu.ContainsKey(o.Id) && Data.FilialOu[o.Id] == ou.Id))
                    ouNode.Ous.Add(node(filial, OuFilialHierarchyType.Filial));
                root.Ous.Add(ouNode);
            }
            return root;
        }

        public void MakeOuFromFilial(long filialId)
        {
            Data.FilialOu.Remove(filialId);
        }

        public void MakeFilialFromOu(long filialOuId, long ouId, DtoOuDocument filialDocument)
        {
            Data.FilialOu[filialOuId] = ouId;
            filialDocument = ServerData.Copy(filialDocument);
            filialDocument.Id = filialOuId;
            Data.FilialDocuments[filialOuId] = filialDocument;
        }

        public void MoveFilialToOtherOu(long filialId, long ouId)
        {
            Data.FilialOu[filialId] = ouId;
        }

        /// <summary>
        /// The filial's document carries the filial's id; a filial without one gets an empty one.
        /// </summary>
        public DtoOuDocument GetFilialDocument(long ouId)
        {
            DtoOuDocument document;
            return Data.FilialDocuments.TryGetValue(ouId, out document) ? ServerData.Copy(document) : new DtoOuDocument {Id = ouId};
        }

        public void SaveFilialDocument(DtoOuDocument doc)
        {
            Data.FilialDocuments[doc.Id] = ServerData.Copy(doc);
        }

        // Members nothing calls yet.
        public void OnStart() { throw new NotSupportedException(); }
        public IList<DtoMuoProperty> GetPropertiesForFolder(long muoPassportId, DtoMuoPropertyFolder folder, long studyYearId) { throw new NotSupportedException(); }
        public void SaveProperties(IList<DtoMuoProperty> properties) { throw new NotSupportedException(); }
        public DtoMuoPropertyFolder GetRootPropertyFolder() { throw new NotSupportedException(); }
        public DtoMuoPassport GetPassport(long muoPassportId) { throw new NotSupportedException(); }
        public long SavePassport(DtoMuoPassport main) { throw new NotSupportedException(); }
        public IList<MuoPropertyTypeEx> GetPropertyTypesForFolder(MuoPropertyFolder folder) { throw new NotSupportedException(); }
        public DtoMuo GetOwner() { throw new NotSupportedException(); }
        public IList<DtoOu> GetOuList(long muoId) { throw new NotSupportedException(); }
        public void CopyProperties() { throw new NotSupportedException(); }
        public void TempMethod_CopyProperties() { throw new NotSupportedException(); }
    }
}
