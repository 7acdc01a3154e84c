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

        // Members nothing calls yet.
        public void OnStart() { throw new NotSupportedException(); }
        public IList<DtoMuoProperty> GetPropertiesForFolder(long muoPassportId, DtoMuoPropertyFolder folder, long studyYearId) { throw new NotSupportedException(); }
        public void SaveProperties(IList<DtoMuoProperty> properties) { throw new NotSupportedException(); }
        public DtoMuoPropertyFolder GetRootPropertyFolder() { throw new NotSupportedException(); }
        public DtoMuoPassport GetPassport(long muoPassportId) { throw new NotSupportedException(); }
        public long SavePassport(DtoMuoPassport main) { throw new NotSupportedException(); }
        public IList<MuoPropertyTypeEx> GetPropertyTypesForFolder(MuoPropertyFolder folder) { throw new NotSupportedException(); }
        public DtoFilialsHierarchy GetFilialsHierarchy() { throw new NotSupportedException(); }
        public void MakeOuFromFilial(long filialId) { throw new NotSupportedException(); }
        public void MakeFilialFromOu(long filialOuId, long ouId, DtoOuDocument filialDocument) { throw new NotSupportedException(); }
        public void MoveFilialToOtherOu(long filialId, long ouId) { throw new NotSupportedException(); }
        public DtoOuDocument GetFilialDocument(long ouId) { throw new NotSupportedException(); }
        public void SaveFilialDocument(DtoOuDocument doc) { throw new NotSupportedException(); }
        public DtoMuo GetOwner() { throw new NotSupportedException(); }
        public IList<DtoOu> GetOuList(long muoId) { throw new NotSupportedException(); }
        public void CopyProperties() { throw new NotSupportedException(); }
        public void TempMethod_CopyProperties() { throw new NotSupportedException(); }
    }
}
