/*
 * Pairs a foreign language with the worker's level of knowledge of it. Both are plain properties
 * backed by fields on an identified DTO.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoForeignLanguage : DtoIdentified
    {
        private LanguageKnowledgeType knowledge;
        private LanguageType language;

        public LanguageKnowledgeType Knowledge
        {
            get { return knowledge; }
            set { knowledge = value; }
        }

        public LanguageType Language
        {
            get { return language; }
            set { language = value; }
        }
    }
}
