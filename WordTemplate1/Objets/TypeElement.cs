/*
 * Kinds of element the task panel handles.
 */
namespace WordTemplate1.Objets
{
    public enum TypeElement { Field, Picture, Fichier, Link, WIChild }
}
