namespace Utilities.Components
{
    /// <summary>
    /// Cartouche dont le texte ne change plus, avec l'objet qu'il représente.
    /// </summary>
    public class CartoucheFermableNonVariable
    {
        public string Text { get; set; }

        public object ContainedObject { get; set; }
    }
}
