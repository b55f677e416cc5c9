using System;

namespace ExtCore {
    /// <summary>
    /// Defines a navigation property for an entity
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EntityNavigationAttribute : Attribute  {
        /// <summary>
        /// Gets a value that represents the short name of the EntityNavigationAttribute
        /// </summary>
        /// <value>String.</value>
        public static string ShortName {
            get {
                // Drops the trailing "Attribute": 25 characters minus 9 leaves the first 16,
                // "EntityNavigation".
                return "EntityNavigationAttribute".Substring(0, "EntityNavigationAttribute".Length - "Attribute".Length);
            }
        }
        /// <summary>
        /// Gets or sets the entity navigation property name
        /// </summary>
        /// <value>The name of the field.</value>
        public string Name { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtCore.EntityNavigationAttribute"/> class.
        /// This name should be the property name of the field.
        /// </summary> 
        /// <param name="entityNavigation">Name of the navigation property.</param>
        public EntityNavigationAttribute (string entityNavigation) {
            // The name is stored as passed, with no check, so a null or empty value is kept.
            Name = entityNavigation;
        }
    }
}
