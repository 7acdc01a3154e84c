/*
 * Describes a worker's social privilege by its name, a supporting document, and a privilege record
 * held as an AttestationDocument.
 */
using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.WorkerCard
{
	[Serializable]
	public class DtoSocialPrivilege : DtoIdentified
    {
        private string name;
        private SocialPrivilegeDocument document;
        private AttestationDocument privilege;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public SocialPrivilegeDocument Document
        {
            get { return document; }
            set { document = value; }
        }

        public AttestationDocument Privilege
        {
            get { return privilege; }
            set { privilege = value; }
        }

        /// <summary>
        /// Both objects start non-null, so their members can be filled right after construction.
        /// </summary>
        public DtoSocialPrivilege()
        {
            Document = new SocialPrivilegeDocument();
            Privilege = new AttestationDocument();
        }
	}
}
