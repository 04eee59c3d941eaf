/*
 * Plain data carrier with no logic of its own: its users set what it holds. Unset properties stay
 * null for the strings and DateTime.MinValue for the two dates.
 */
using System;

namespace Selvano.BdcModel.Model
{
    /// <summary>
    /// A SELVANO object as the BDC model returns it to SharePoint.
    /// </summary>
    public class Entity
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string DetailsUrl { get; set; }
        public string ChartUrl { get; set; }
        public string EditUrl { get; set; }
        public string IconUrl { get; set; }
        public string Type { get; set; }
        public string Author { get; set; }
        public string AttachedText { get; set; }
        public string Symbol { get; set; }
        public string Context { get; set; }
    }
}
