/*
 * Declares an ISRBindEntity contract for a label built from a radius, a Chinese name, a chemistry
 * expression and a float concentration. No member returns a value or takes an id. Bend pairs with
 * UnBend, and each of the three texts has its own Show and Hide pair.
 */
using ASETool;
namespace IxroTix
{
    public interface IVLabChemistryLabel : ISRBindEntity
    {
        /// <summary>
        /// Both hide flags default to false.
        /// </summary>
        void Initialize(string rootPath, float radius, string chineseName, string chemistryExpression, float concentration,
            bool hideChemistryExpression = false, bool hideConcentration = false);
        
        void SetRadius(float radius);

        void SetContent(string chineseName, string chemistryExpression, float concentration);

        void Bend();

        void UnBend();

        void ShowConcentration();

        void HideConcentration();

        void ShowChemistryExpression();

        void HideChemistryExpression();

        void ShowChineseName();

        void HideChineseName();

        void SetChineseName(string chineseName);

        void SetChemistryExpression(string chemistryExpression);

        void SetConcentration(float concentration);
    }
}
