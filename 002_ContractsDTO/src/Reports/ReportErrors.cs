/*
 * Collects error records while a report is built, in a List subclass that can skip an error when
 * one with the same database error type and object is already present. Duplicate checks ignore
 * Message and ErrorType and compare only dbErrorType and Object.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports
{
    [Serializable]
    public class ReportError
    {
        public readonly DbErrorType dbErrorType;

        public ReportErrorType ErrorType { get; set; }
        public string Message { get; set; }
        public DtoIdentified Object { get; set; }

        public ReportError(ReportErrorType errorType, string message, DtoIdentified o, DbErrorType dbErrorType)
        {
            this.dbErrorType = dbErrorType;
            ErrorType = errorType;
            Message = message;
            Object = o;
        }

        /// <summary>
        /// Appends detail to the message after a colon, so "Not found" and "X" give "Not found: X".
        /// </summary>
        public ReportError(ReportErrorType errorType, string message, DtoIdentified o, DbErrorType dbErrorType, string s)
            : this(errorType, message + ": " + s, o, dbErrorType)
        {
            
        }
    }

    [Serializable]
    public class ReportErrors: List<ReportError>
    {
        public void AddError(ReportErrorType errorType, string message, DtoIdentified o, DbErrorType dbErrorType)
        {
            Add(new ReportError(errorType, message, o, dbErrorType));
        }

        public void AddError(ReportError e)
        {
            Add(e);
        }

        /// <summary>
        /// Returns true when the error was added, and false when a matching error was already
        /// present.
        /// </summary>
        public bool AddErrorIfNotExist(ReportError error)
        {
            if (!HasError(error.dbErrorType, error.Object))
            {
                Add(error);
                return true;
            }
            else return false;
        }
        
        public bool HasError(DbErrorType group, DtoIdentified obj)
        {
            return HasError(group, false, obj, false);
        }

        /// <summary>
        /// A stored error matches only if its group equals dbErrorType (unless anyGroup is set) and
        /// obj equals its Object by == (unless anyObject is set). The loop stops at the first
        /// match, and an empty list returns false.
        /// </summary>
        private bool HasError(DbErrorType group, bool anyGroup, DtoIdentified obj, bool anyObject)
        {
            bool result = false;
            foreach (ReportError e in this)
            {
                result = true;
                if (!anyGroup)
                {
                    result = group == e.dbErrorType;
                }
                if (!anyObject)
                {
                    result = result && obj == e.Object;
                }
                if (result)
                {
                    break;
                }
            }
            return result;
        }
    }
}
