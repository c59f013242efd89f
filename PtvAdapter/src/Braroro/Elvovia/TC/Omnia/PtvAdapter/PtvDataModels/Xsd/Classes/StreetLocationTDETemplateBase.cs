/*
 * Collects generated text for a runtime text template: Write appends to one shared StringBuilder,
 * and ToStringHelper turns values into culture-independent strings.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.PtvDataModels.Xsd.Classes
{
    using System;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Minimal base class for the StreetLocationTDETemplate runtime text template.
    /// </summary>
    public class StreetLocationTDETemplateBase
    {
        protected StringBuilder GenerationEnvironment { get; set; } = new StringBuilder();

        public ToStringInstanceHelper ToStringHelper { get; } = new ToStringInstanceHelper();

        public void Write(string textToAppend)
        {
            GenerationEnvironment.Append(textToAppend);
        }

        public class ToStringInstanceHelper
        {
            public string ToStringWithCulture(object objectToConvert)
            {
                // A null value throws here instead of being written as an empty string.
                if (objectToConvert == null)
                {
                    throw new ArgumentNullException(nameof(objectToConvert));
                }

                // The invariant culture keeps output the same on every machine: 1.5 prints as
                // "1.5", never "1,5".
                return Convert.ToString(objectToConvert, CultureInfo.InvariantCulture);
            }
        }
    }
}
