/*
 * Defines a void callback type taking a page string, an integer id and a name.
 */
namespace AgencySystem {
    public delegate void ShowPage(string page, int id, string name);
}
