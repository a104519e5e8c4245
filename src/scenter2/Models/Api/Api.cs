/*
 * Object model for the compiled product YAML that CompiledProductLoader reads. Command groups hold
 * AT commands with their syntaxes, responses and parameters, plus URCs; alongside them sit shared
 * type groups, settings and product version info. Properties without an alias map through the
 * loader's underscored naming convention, so InputPayload reads input_payload. Each desc field
 * accepts either a string or a list of lines, keeps it in DescRaw and exposes a joined Desc. The
 * Named* properties reshape dictionaries into sequences of name/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using YamlDotNet.Serialization;

namespace scenter2.Models.Api
{
    public class CompiledProduct
    {
        [YamlMember(Alias = "command_groups")]
        public Dictionary<string, CommandGroup> CommandGroups { get; set; }

        /// <summary>
        /// Config stays untyped, so nested mappings and lists arrive as generic YAML objects.
        /// </summary>
        [YamlMember(Alias = "config")]
        public Dictionary<string, object> Config { get; set; }

        /// <summary>
        /// This is a two-level map: the outer key groups types, and the inner key names each
        /// TypeDefinition.
        /// </summary>
        [YamlMember(Alias = "type_group")]
        public Dictionary<string, Dictionary<string, TypeDefinition>> TypeGroup { get; set; }

        [YamlMember(Alias = "settings")]
        public Dictionary<string, Dictionary<string, SettingDefinition>> Settings { get; set; }

        [YamlMember(Alias = "product")]
        public ProductInfo Product { get; set; }
    }

    public class CommandGroup
    {
        public string Desc { get; set; }
        public Dictionary<string, AtCommand> Commands { get; set; }
        public Dictionary<string, ParameterDefinition> Parameters { get; set; }
        public Dictionary<string, UrcDefinition> Urcs { get; set; }
    }

    public class AtCommand
    {
        // normalize "desc" into a single-string API (join arrays)
        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        /// <summary>
        /// For example, desc ["Sets mode", "Persists"] becomes "Sets mode\nPersists". A scalar is
        /// returned as it is, and a missing desc or a mapping gives an empty string.
        /// </summary>
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;

        /// <summary>
        /// Nullable, so an absent key can be told apart from an explicit false.
        /// </summary>
        public bool? Implemented { get; set; }
        public string? Brief { get; set; }
        public string? Notes { get; set; }
        public string? Example { get; set; }

        public string? InputPayload { get; set; }

        public string? OutputPayload { get; set; }

        public bool? RequiresReboot { get; set; }

        public Dictionary<string, AtSyntax>? Syntax { get; set; }

        public Dictionary<string, ParameterDefinition>? Parameters { get; set; }

        /// <summary>
        /// Projected from Syntax on each enumeration, so every read creates fresh NamedSyntax
        /// objects. A null Syntax gives an empty sequence rather than null.
        /// </summary>
        [YamlIgnore]
        public IEnumerable<NamedSyntax> NamedSyntaxes =>
            Syntax?.Select(kvp => new NamedSyntax
            {
                Name = kvp.Key,
                Syntax = kvp.Value
            })
            ?? Enumerable.Empty<NamedSyntax>();

        /// <summary>
        /// The same projection over Parameters, keyed by parameter name.
        /// </summary>
        [YamlIgnore]
        public IEnumerable<NamedParameterDefinition> NamedParameters =>
            Parameters?.Select(kvp => new NamedParameterDefinition
            {
                Name = kvp.Key,
                Parameter = kvp.Value
            })
            ?? Enumerable.Empty<NamedParameterDefinition>();
    }

    public class NamedSyntax
    {
        /// <summary>
        /// Name is the key from the YAML syntax mapping.
        /// </summary>
        public string Name { get; set; }
        public AtSyntax Syntax { get; set; }
    }

    public class NamedParameterDefinition
    {
        public string Name { get; set; }
        public ParameterDefinition Parameter { get; set; }
    }

    internal class NamedUrcDefinition
    {
    }

    public class AtSyntax
    {
        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        /// <summary>
        /// The same desc normalization as AtCommand.Desc.
        /// </summary>
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;
        /// <summary>
        /// The underscored convention alone would also map ApiName to api_name.
        /// </summary>
        [YamlMember(Alias = "api_name")]
        public string ApiName { get; set; }
        public bool? Storable { get; set; }
        public bool? RequiresReboot { get; set; }
        public bool? MultilineResponse { get; set; }
        public Dictionary<string, AtResponse> Responses { get; set; }

        /// <summary>
        /// Yields one NamedResponse per entry in Responses, or nothing when Responses is null.
        /// </summary>
        [YamlIgnore]
        public IEnumerable<NamedResponse> NamedResponses =>
            Responses?.Select(kvp => new NamedResponse
            {
                Name = kvp.Key,
                Response = kvp.Value
            })
            ?? Enumerable.Empty<NamedResponse>();
    }

    public class NamedResponse
    {
        public string Name { get; set; }
        public AtResponse Response { get; set; }
    }

    public class AtResponse
    {
        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;
        /// <summary>
        /// These aliases tie short property names to the at_client_* YAML keys, which the naming
        /// convention would not produce from these names.
        /// </summary>
        [YamlMember(Alias = "at_client_ignore_params")]
        public List<string>? IgnoreParams { get; set; }
        [YamlMember(Alias = "at_client_return_param")]
        public string? ReturnParam { get; set; }
    }

    public class ParameterDefinition
    {
        public string? Type { get; set; }

        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;
        /// <summary>
        /// Default and ValidValues are kept as raw strings; the model does no parsing.
        /// </summary>
        public string Default { get; set; }
        public string? Length { get; set; }
        public string ValidValues { get; set; }
        /// <summary>
        /// Enum values keyed by name, each with a numeric value and a description.
        /// </summary>
        public Dictionary<string, EnumValue> Values { get; set; }
    }

    public class EnumValue
    {
        /// <summary>
        /// Must be an integer in the YAML; any other scalar fails deserialization of the whole
        /// file.
        /// </summary>
        public int Value { get; set; }

        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;
    }

    public class UrcDefinition
    {
        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;
        public string? Brief { get; set; }
        public string? Notes { get; set; }

        [YamlMember(Alias = "api_name")]
        public string ApiName { get; set; }

        /// <summary>
        /// Nullable: a missing parameters key leaves this null rather than empty.
        /// </summary>
        public Dictionary<string, ParameterDefinition>? Parameters { get; set; }
        public string OutputPayload { get; set; }
    }

    public class TypeDefinition
    {
        public string Type { get; set; }

        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;

        public Dictionary<string, EnumValue> Values { get; set; }
    }

    public class ProductInfo
    {

        [YamlMember(Alias = "model_name")]
        public string ModelName { get; set; }

        /// <summary>
        /// A nested major/minor/patch mapping; missing numbers default to 0.
        /// </summary>
        public ProductVersion Version { get; set; }
    }

    public class ProductVersion
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Patch { get; set; }
    }

    public class SettingDefinition
    {
        public int Id { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Typed as object because defaults differ in type per setting; untyped YAML scalars
        /// deserialize as strings here.
        /// </summary>
        public object Default { get; set; }

        [YamlMember(Alias = "desc")]
        public object DescRaw { get; set; }
        [YamlIgnore]
        public string Desc => DescRaw is string s ? s
                            : DescRaw is IEnumerable<object> arr ? string.Join("\n", arr.Select(x => x.ToString()))
                            : string.Empty;
    }
}
