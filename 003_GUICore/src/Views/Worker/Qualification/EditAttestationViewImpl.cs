/*
 * Concrete subclass of the attestation edit view that adds no members.
 */
namespace GUI.Core.Views.Worker.Qualification
{
    class EditAttestationViewImpl : EditAttestationView
    {
    }
}
