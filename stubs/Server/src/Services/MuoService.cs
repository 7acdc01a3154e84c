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

        /// <summary>
        /// The MUO's passport (its id is the MUO's); one never saved holds the MUO's name.
        /// </summary>
        public DtoMuoPassport GetPassport(long muoPassportId)
        {
            DtoMuoPassport passport;
            if (Data.MuoPassports.TryGetValue(muoPassportId, out passport))
                return ServerData.Copy(passport);
            return new DtoMuoPassport(muoPassportId, 0)
            {
                Main = new DtoMuoMainPassport {MuoName = Data.Muos.Single(m => m.Id == muoPassportId).Name}
            };
        }

        /// <summary>
        /// Each save is a new version of the passport.
        /// </summary>
        public long SavePassport(DtoMuoPassport main)
        {
            var passport = ServerData.Copy(main);
            passport.Version++;
            Data.MuoPassports[passport.MuoPassportId] = passport;
            return passport.MuoPassportId;
        }

        /// <summary>
        /// The folder tree of the data file's MUO folders, from the one without a parent.
        /// </summary>
        public DtoMuoPropertyFolder GetRootPropertyFolder()
        {
            return Folder(Data.MuoFolders.Single(f => f.Parent == null));
        }

        private static DtoMuoPropertyFolder Folder(MuoPropertyFolderEx folder)
        {
            return new DtoMuoPropertyFolder(folder.Key)
            {
                Text = folder.Text,
                Children = Data.MuoFolders.Where(f => f.Parent == folder.Key).Select(Folder).ToList()
            };
        }

        /// <summary>
        /// One property of each type of the folder, holding the passport's value of the study year
        /// (or none, id 0).
        /// </summary>
        public IList<DtoMuoProperty> GetPropertiesForFolder(long muoPassportId, DtoMuoPropertyFolder folder, long studyYearId)
        {
            var result = new List<DtoMuoProperty>();
            foreach (var type in Data.MuoPropertyTypes.Where(t => t.ParentFolder == folder.Key))
            {
                var value = Data.MuoProperties.SingleOrDefault(p => p.OwnerId == muoPassportId && p.StudyYearId == studyYearId && p.Type == (long)type.Key);
                result.Add(new DtoMuoProperty(value == null ? 0 : value.Id, type, value == null ? null : value.Data, muoPassportId));
            }
            return result;
        }

        /// <summary>
        /// The changed properties are stored; a new one belongs to the current study year.
        /// </summary>
        public void SaveProperties(IList<DtoMuoProperty> properties)
        {
            foreach (var property in properties.Where(p => p.Changed))
                Data.SaveProperty(Data.MuoProperties, property.MuoPropertyId, property.MuoPassportId, (long)property.MuoPropertyType, property.Data);
        }

        /// <summary>
        /// The current MUO's properties of this study year become those of the year before.
        /// </summary>
        public void TempMethod_CopyProperties()
        {
            Data.CopyPropertiesFromLastYear(Data.MuoProperties, Data.MuoId);
        }

        // Members nothing calls yet.
        public void OnStart() { throw new NotSupportedException(); }
        public IList<MuoPropertyTypeEx> GetPropertyTypesForFolder(MuoPropertyFolder folder) { throw new NotSupportedException(); }
        public DtoMuo GetOwner() { throw new NotSupportedException(); }
        public IList<DtoOu> GetOuList(long muoId) { throw new NotSupportedException(); }
        public void CopyProperties() { throw new NotSupportedException(); }
    }
}
