/*
 * Enumerates three element kinds, numbered 0 to 2: Field, Picture and Fichier.
 */
namespace WordTemplate1.Objets
{
    public enum TypeElement
    {
        Field,
        Picture,
        Fichier
    }
}
