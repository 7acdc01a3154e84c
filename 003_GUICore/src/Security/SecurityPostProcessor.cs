/*
 * A Spring post-processor that checks each object the container builds for
 * RequireAnyPrivilegeAttribute markers. It applies each marker against the user logged in through
 * RemoteHostInfo. A "ReadOnly" action sets the object's read-only flag and a "Disable" action sets
 * its enabled state. Any other action, or an action on an object lacking the matching interface,
 * throws InvalidRequireAnyPrivilegeAttributeException. CheckObjects runs the same check on objects
 * the container did not create.
 */
using System;
using System.Collections;
using Client;
using Contracts;
using Contracts.Attributes;
using Contracts.Exceptions;
using Spring.Objects.Factory.Config;
using Spring.WinForms.Interfaces;

namespace GUI.Core.Security {
    public class SecurityPostProcessor : IObjectPostProcessor {
        /// <summary>
        /// The user is read through this shared instance on every access, so a login after
        /// construction is seen by later checks.
        /// </summary>
        private readonly RemoteHostInfo remoteHostInfo = RemoteHostInfo.Instance;

        public DtoUser User {
            get { return remoteHostInfo.User; }
        }

        #region IObjectPostProcessor Members

        /// <summary>
        /// This step leaves objects unchanged; all privilege handling happens after initialization.
        /// </summary>
        public object PostProcessBeforeInitialization(object instance, string name) {
            return instance;
        }

        public object PostProcessAfterInitialization(object instance, string objectName) {
            var attributes = (RequireAnyPrivilegeAttribute[]) instance.GetType()
                .GetCustomAttributes(typeof (RequireAnyPrivilegeAttribute), true);

            // Objects without the attribute pass through untouched, even when nobody is logged in.
            if (attributes.Length > 0) {
                if (User == null) {
                    throw new UserNotLoggedInException();
                }

                foreach (var attr in attributes) {
                    // With several attributes they are applied in order. A later attribute of the
                    // same action overwrites the flag set by an earlier one.
                    switch (attr.Action) {
                        case "ReadOnly":
                            // The flag is the inverse of the check. For example, a user who fails
                            // the check gets IsReadOnly = true.
                            if (instance is ICanBeReadOnly) {
                                ((ICanBeReadOnly) instance).IsReadOnly = !attr.Check(User);
                            } else {
                                throw new InvalidRequireAnyPrivilegeAttributeException(
                                    attr, instance.GetType(),
                                    "нельзя использовать action 'ReadOnly' в атрибуте класса который не реализует ICanBeReadOnly");
                            }
                            break;
                        case "Disable":
                            // Unlike ReadOnly, Enabled takes the check result directly, so failing
                            // the check disables the object.
                            if (instance is ICanBeDisabled) {
                                ((ICanBeDisabled) instance).Enabled = attr.Check(User);
                            } else {
                                throw new InvalidRequireAnyPrivilegeAttributeException(
                                    attr, instance.GetType(),
                                    "нельзя использовать action 'Disable' в атрибуте класса который не реализует ICanBeDisabled");
                            }
                            break;
                        // "Call" is a recognised action name but is always rejected for objects
                        // handled here.
                        case "Call":
                            throw new InvalidRequireAnyPrivilegeAttributeException(
                                attr, instance.GetType(), "нельзя использовать action 'Call' атрибута");
                        default:
                            throw new InvalidRequireAnyPrivilegeAttributeException(
                                attr, instance.GetType(), string.Format("неизвестный action '{0}' атрибута", attr.Action));
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// The object name is passed as null, since only the instance's type and attributes are
        /// used.
        /// </summary>
        public void CheckObjects(ICollection objectsToCheck) {
            foreach (var obj in objectsToCheck) {
                PostProcessAfterInitialization(obj, null);
            }
        }

        #endregion
    }
}
