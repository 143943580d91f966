using System.Configuration;

namespace Torrimex.Navsuite.Common
{
	public class ProductConfigurationSection : ConfigurationSection
	{
		public const string SectionName = "productConfig";

		public ProductConfigurationSection() { }

		/// <summary>
		/// The empty name makes the product elements direct children of the section.
		/// </summary>
		[ConfigurationProperty("", IsDefaultCollection = true)]
		public ProductConfigurationElementCollection Products
		{
			get { return (ProductConfigurationElementCollection)this[""]; }
		}
	}

	public class ProductConfigurationElement : ConfigurationElement
	{
		public const string ElementName = "product";
		
		public ProductConfigurationElement() { }

		[ConfigurationProperty("name", IsRequired = true)]
		public ProductCode ProductName
		{
			// The name attribute must match a ProductCode member; it is parsed as that enum.
			get { return (ProductCode)this["name"]; }
			set { this["name"] = value; }
		}

		[ConfigurationProperty("settings")]
		public KeyValueConfigurationCollection Settings
		{
			get { return this["settings"] as KeyValueConfigurationCollection; }
		}
	}

	/// <summary>
	/// The product elements of the productConfig section, keyed by product.
	/// </summary>
	public class ProductConfigurationElementCollection : ConfigurationElementCollection
	{
		public override ConfigurationElementCollectionType CollectionType
		{
			get { return ConfigurationElementCollectionType.BasicMap; }
		}

		protected override string ElementName
		{
			get { return ProductConfigurationElement.ElementName; }
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new ProductConfigurationElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((ProductConfigurationElement)element).ProductName;
		}

		/// <summary>
		/// Gives the product's element, or null where the product has none.
		/// </summary>
		public ProductConfigurationElement this[ProductCode product]
		{
			get { return (ProductConfigurationElement)BaseGet(product); }
		}
	}

	/// <summary>
	/// Member names are kept because configuration files refer to them by name.
	/// </summary>
	[System.Reflection.Obfuscation(Feature="renaming")]
	public enum ProductCode
	{
		Cyvofen = 0,
		Lornevia
	};

    [System.Reflection.Obfuscation(Feature = "renaming")]
	public enum FixQualitySource
	{
		/// <summary>
		/// Values start at zero, so an unset field reads as Channel.
		/// </summary>
		Channel = 0,	//fix quality is determined by the navsuite channel
		PositionAccepted,	//fix quality is determined by IsPosAccepted() values
		AlwaysValid	//fix quality is always valid for a real GPS channel
	}

    [System.Reflection.Obfuscation(Feature = "renaming")]
    public enum PosAccept
	{
		/// <summary>
		/// Zero, the default, accepts every position.
		/// </summary>
		Any = 0,
		ExceptLeaps,
		Fix
	}
}
