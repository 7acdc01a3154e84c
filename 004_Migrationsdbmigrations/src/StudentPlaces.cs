/*
 * Kinds of student place with fixed values, zero meaning none.
 */
namespace Migrations.db.migrations
{
    enum StudentPlaces
    {
        None = 0,
        Filial = 1,
        Ou = 2,
    }
}
