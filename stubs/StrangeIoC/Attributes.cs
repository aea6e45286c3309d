// Stand-in for strange ioc (injector attributes): [Inject], [Inject(name)], [PostConstruct]. Global namespace, as src/ uses them without a using.
using System;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
	// Binding name (string or enum value), or null for the unnamed binding.
	public object name { get; private set; }
	public InjectAttribute() { }
	public InjectAttribute(object name) { this.name = name; }
}

// Marks a method the injector calls after it has filled the [Inject] properties.
[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute { }
