// The privileges are named Privilege.X throughout GUI.Core, also in files that do not import
// Contracts.
global using Privilege = Contracts.Privilege;
