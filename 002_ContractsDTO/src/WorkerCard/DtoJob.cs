/*
 * Describes a job position with a group. It compares by the base-class identity plus Position and
 * JobGroup, and prints as its Position.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoJob : DtoIdentified, IEquatable<DtoJob>
    {
        /// <summary>
        /// Директор
        /// </summary>
        public const long DirectorJobId = 1;

        public string Position { get; set; }

        public JobGroupType JobGroup { get; set; }

        public override string ToString()
        {
            // Can return null when Position is unset.
            return Position;
        }

        #region Equatable

        public bool Equals(DtoJob obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Equal only if the base comparison, Position and JobGroup all match. Position goes
            // through static object.Equals, so two null positions count as equal.
            return base.Equals(obj) && Equals(obj.Position, Position) && Equals(obj.JobGroup, JobGroup);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An argument that is not a DtoJob becomes null through the as cast and yields false.
            return Equals(obj as DtoJob);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the base hash and folds in the same fields that Equals compares, so
                // equal jobs get equal hashes.
                var result = base.GetHashCode();
                result = (result * 397) ^ (Position != null ? Position.GetHashCode() : 0);
                result = (result * 397) ^ JobGroup.GetHashCode();
                return result;
            }
        }

        public static bool operator ==(DtoJob left, DtoJob right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(DtoJob left, DtoJob right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
