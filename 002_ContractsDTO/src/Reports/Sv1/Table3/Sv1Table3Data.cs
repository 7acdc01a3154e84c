using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports.Sv1.Table3
{
    /// <summary>
    /// Flags describing which kinds of classes a school has.
    /// </summary>
    [Serializable]
    public class SchoolData
    {
        // Содержит ли ОУ классы для глухих
        public bool TeachesDeaf { get; set; }
        
        // Содержит ли ОУ классы для слепых
        public bool TeachesBlind { get; set; }

        public bool TeachesInternally { get; set; }

        // Обучаются ли заочно
        public bool TeachesByCorrespondence { get; set; }
    }

    [Serializable]
    public class Sv1Table3Data
    {
        public List<Sv1Table3Line> Lines { get; set; }

        public double FinishedCommonLastYear { get; set; }

        public double FinishedEveningLastYear { get; set; }

        public double FinishedCommonEarlier { get; set; }

        public double FinishedEveningEarlier { get; set; }

        public double InVillages { get; set; }

        public double StudiedCommonLastYear { get; set; }
        
        public double StudyingInYoungGroups { get; set; }

        // Учащихся в ОУ с сессионно-модульной системой обучения
        public double SessionModeStudents { get; set; }
    }
}
