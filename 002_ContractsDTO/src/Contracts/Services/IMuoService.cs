/*
 * Declares Muo passport and property work, plus filial hierarchy changes. It extends
 * IServerService, so implementers also supply OnStart. Properties are read per passport, folder
 * and study year, and are saved as a list. A filial can be turned into an Ou, made from an Ou with
 * a DtoOuDocument, or moved to another Ou.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.FilialHierarchy;
using Contracts.DTO.Muo;

namespace Contracts.Services
{
    public interface IMuoService : IServerService
    {
        IList<DtoMuoProperty> GetPropertiesForFolder(
            long muoPassportId, DtoMuoPropertyFolder folder, long studyYearId);

        void SaveProperties(IList<DtoMuoProperty> properties);

        DtoMuoPropertyFolder GetRootPropertyFolder();

        DtoMuoPassport GetPassport(long muoPassportId);

        long SavePassport(DtoMuoPassport main);

        IList<MuoPropertyTypeEx> GetPropertyTypesForFolder(MuoPropertyFolder folder);

        DtoFilialsHierarchy GetFilialsHierarchy();
        void MakeOuFromFilial(long filialId);

        void MakeFilialFromOu(long filialOuId, long ouId, DtoOuDocument filialDocument);

        void MoveFilialToOtherOu(long filialId, long ouId);

        DtoOuDocument GetFilialDocument(long ouId);

        void SaveFilialDocument(DtoOuDocument doc);

        DtoMuo GetCurrent();

        IList<DtoMuo> GetAll();

        DtoMuo GetOwner();

        IList<DtoOu> GetOuList(long muoId);

        void CopyProperties();
        void TempMethod_CopyProperties();
    }
}
