// Writes the EF4 metadata of EVTARIA.BPMN.Web's data model from its entity classes: for each ObjectContext
// (Entities, EntityDesignEntities) the conceptual model (.csdl), the SQL Server 2008 store model
// (.ssdl) and the mapping (.msl), which the web assembly embeds; the [assembly: EdmRelationship]
// attributes that EF4's attribute-based CLR mapping needs; and the T-SQL that creates the tables.
// Each table has the name of its entity and a column per scalar property; every association is a
// foreign key from the dependent's key column (found by name, or listed in ForeignKeys below) to
// the principal's ID.
// Run after an entity class changes:  mono ModelGen.exe ../src/bin/QF.BPMN.Web.dll ../src
using System;
using System.Collections.Generic;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace ModelGen
{
    /// <summary>
    /// One side of an association: its role name, its entity type and its multiplicity. The
    /// multiplicity starts from the shape of a navigation property; for the principal it is later
    /// set from the foreign key's nullability.
    /// </summary>
    class End
    {
        public string Role;
        public Type Type;
        public RelationshipMultiplicity Multiplicity;
    }

    /// <summary>
    /// A relationship in final form: the principal is the side referenced by its ID, and the
    /// dependent is the side holding the ForeignKey column.
    /// </summary>
    class Association
    {
        public string Namespace, Name;
        public End Principal, Dependent;
        public string ForeignKey;
    }

    /// <summary>
    /// Reflects over the compiled entity classes and turns what it finds into metadata files and
    /// SQL; nothing is read from a database.
    /// </summary>
    static class Program
    {
        // Foreign keys whose column name is not the principal's name (less its prefix) + "ID".
        static readonly Dictionary<string, string> ForeignKeys = new Dictionary<string, string>
        {
            { "FK_DM_File_AD_FileType", "Type" },
            { "FK_DM_Folder_Sys_User", "Creator" },
            { "FK_DM_NoticeScope_HR_Organization", "OrgID" },
            { "FK_FD_Forms_Sys_User", "Creator" },
            { "FK_FD_OfficeBindingDetail_FD_OfficeBinding", "BindingID" },
            { "FK_FM_ActivityCustomActions_FM_ActivityProperty", "ActivityPropID" },
            { "FK_FM_ActivityInstance_FM_Elements", "ActivityID" },
            { "FK_FM_ActivityInstance_FM_FlowInstance1", "SubFlowInstanceID" },
            { "FK_FM_ActivityInstance_Sys_User", "UpdateUserID" },
            { "FK_FM_ActivityPeopleDetail_HR_Organization", "OrgID" },
            { "FK_FM_ActivityPeople_FM_ActivityProperty", "ActivityProperty" },
            { "FK_FM_AdapterMapping_FM_AdapterProp", "AdapterID" },
            { "FK_FM_AdapterProp_FM_DBConnection", "ConnectionID" },
            { "FK_FM_Delegate_Sys_User", "Delegater" },
            { "FK_FM_Elements_FM_Flow1", "SubFlowID" },
            { "FK_FM_FlowInstance_Sys_User", "Starter" },
            { "FK_FM_FlowPeople_HR_Organization", "OrgID" },
            { "FK_FM_Flow_FM_Flow", "FlowDefineID" },
            { "FK_FM_Flow_Sys_User", "Creator" },
            { "FK_FM_IntegerSettingChild_FM_IntegerSetting", "ISID" },
            { "FK_FM_IntegerSetting_FM_DBConnection", "ConnID" },
            { "FK_FM_JointHearingDetail_AD_JointHearingOperation", "ApproveOperation" },
            { "FK_FM_JointHearingDetail_HR_Employee", "Approver" },
            { "FK_FM_Lines_FM_Elements", "StartElement" },
            { "FK_FM_Lines_FM_Elements1", "EndElement" },
            { "FK_FM_TimeoutHandler_FM_TaskTimeout", "TimeoutID" },
            { "FK_FM_TimeoutHandler_Sys_User", "SysUserID" },
            { "FK_FM_WSParam_FM_AdapterProp", "AdapterID" },
            { "FK_HR_EmpContract_HR_Employee", "EmpID" },
            { "FK_HR_EmpEdu_AD_Education", "Edu" },
            { "FK_HR_EmpEdu_HR_Employee", "EmpID" },
            { "FK_HR_EmpTrains_HR_Employee", "EmpID" },
            { "FK_HR_EmpWorks_HR_Employee", "EmpID" },
            { "FK_HR_Employee_AD_Education", "Education" },
            { "FK_HR_Employee_AD_EmpType", "EmpType" },
            { "FK_HR_Employee_AD_Gender", "Gender" },
            { "FK_HR_Employee_AD_Married", "Married" },
            { "FK_HR_Employee_HR_JobLevel", "LevelID" },
            { "FK_HR_Employee_HR_Organization", "Organization" },
            { "FK_HR_Employee_HR_Position", "Position" },
            { "FK_HR_Employee_Sys_User", "User" },
            { "FK_HR_Organization_AD_OrganizationType", "OrgTypeID" },
            { "FK_OT_DailyReport_OT_WorkReport", "WID" },
            { "FK_OT_QuestionnaireItem_OT_Questionnaire", "QID" },
            { "FK_OT_QuestionnairePeoples_OT_Questionnaire", "QID" },
            { "FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "QuestionID" },
            { "FK_OT_QuestionnaireResult_Sys_User", "Submiter" },
            { "FK_OT_Questionnaire_Sys_User", "Creator" },
            { "FK_RM_ChildList_RM_List1", "ChildListID" },
            { "FK_RM_FilterItem_RM_ListFilter", "FilterID" },
            { "FK_RM_FilterRole_RM_ListFilter", "FilterID" },
            { "FK_RM_List_RM_List", "MainListID" },
            { "FK_RM_List_Sys_User", "Creator" },
            { "FK_RM_OrderItem_RM_ListFilter", "FilterID" },
            { "FK_Sys_AutoImportData_FM_DBConnection", "DBConnection" },
            { "FK_Sys_AutoImportData_Sys_ScheduleSetting", "ScheduleID" },
            { "FK_Sys_ChatRecord_Sys_User", "Sender" },
            { "FK_Sys_ChatRecord_Sys_User1", "Receiver" },
            { "FK_Sys_ImportMap_Sys_AutoImportData", "MainID" },
            { "FK_Sys_Message_Sys_User", "Sender" },
            { "FK_Sys_Message_Sys_User1", "Receiver" },
            { "FK_Sys_ModuleGroup_Sys_SubSystem", "SubSysID" },
            { "FK_Sys_Profile_Sys_ProfileGroup", "GroupID" },
            { "FK_Sys_RoleFunc_Sys_ModuleFunc", "FuncID" },
            { "FK_Sys_RoleFunc_Sys_SubSystem", "SubSysID" },
            { "FK_Sys_Role_Sys_RoleGroup", "GroupID" },
            { "FK_Sys_ScheduleTask_FM_Flow", "WorkflowID" },
            { "FK_Sys_ScheduleTask_Sys_ScheduleSetting", "ScheduleID" },
            { "FK_Sys_User_HR_Employee", "EmpID" },
            { "FK_Sys_User_Sys_UserGroup", "GroupID" },
        };

        // Foreign keys whose rows go with their principal's: the code deletes the principal by SQL
        // and leaves these rows to the database (AttachmentMan, DeleteFile and DeleteDM_Notice), or
        // deletes a form alone (DeleteFD_Forms) and leaves its controls, containers, drop-downs and
        // office bindings to it.
        static readonly HashSet<string> CascadeDeletes = new HashSet<string>
        {
            "FK_AM_AttachmentContent_AM_Attachment", "FK_DM_NoticeScope_DM_Notice",
            "FK_FD_ChildTableDDL_FD_Forms", "FK_FD_ContainerVisible_FD_Forms", "FK_FD_ControlColumn_FD_Forms",
            "FK_FD_OfficeBinding_FD_Forms", "FK_FD_OfficeBindingDetail_FD_OfficeBinding"
        };

        /// <summary>
        /// Namespaces of the conceptual schema, the store schema, the store generator extension,
        /// the mapping schema and the annotation extension; each output document names its elements
        /// with them.
        /// </summary>
        static readonly XNamespace Edm = "http://schemas.microsoft.com/ado/2008/09/edm";
        static readonly XNamespace SsdlNs = "http://schemas.microsoft.com/ado/2009/02/edm/ssdl";
        static readonly XNamespace Store = "http://schemas.microsoft.com/ado/2007/12/edm/EntityStoreSchemaGenerator";
        static readonly XNamespace Msl = "http://schemas.microsoft.com/ado/2008/09/mapping/cs";
        static readonly XNamespace Annotation = "http://schemas.microsoft.com/ado/2009/02/edm/annotation";

        /// <summary>
        /// args[0] is the compiled web assembly and args[1] the source folder that the files go
        /// under. Each context writes its own three metadata files, while relationship attributes
        /// and table SQL from all contexts gather into one file each. Files are written even when
        /// associations fail; only the exit code, 1, shows that.
        /// </summary>
        static int Main(string[] args)
        {
            var asm = Assembly.LoadFrom(args[0]);
            string src = args[1];
            var types = asm.GetTypes();
            // Contexts, and within them entity sets, are sorted so that the generated files keep
            // the same order from run to run.
            var contexts = types.Where(t => t.IsSubclassOf(typeof(ObjectContext))).OrderBy(t => t.Name).ToList();
            var relationships = new StringBuilder();
            var sql = new StringBuilder();
            int unresolved = 0;
            foreach (var context in contexts)
            {
                // The entity sets are the context's ObjectSet<T> properties. setOf maps each
                // entity type to its set's name, which names the set in every output and the store
                // entity type in the SSDL.
                var sets = context.GetProperties()
                    .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>))
                    .Select(p => new { Name = p.Name, Type = p.PropertyType.GetGenericArguments()[0] })
                    .OrderBy(s => s.Name, StringComparer.Ordinal).ToList();
                var setOf = sets.ToDictionary(s => s.Type, s => s.Name);
                // Only the first entity type's [EdmEntityType] namespace is read, and it serves as
                // the schema namespace for the whole context.
                string ns = Attr<EdmEntityTypeAttribute>(sets[0].Type).NamespaceName;
                // unresolved is passed by reference so that failures from all contexts add up to
                // one count.
                var associations = Associations(sets.Select(s => s.Type), ref unresolved);
                // Written under src, EntityDataModel, Model: one file per context and extension,
                // named after the context.
                Write(Path.Combine(src, "EntityDataModel", "Model", context.Name + ".csdl"), Csdl(context.Name, ns, sets.Select(s => s.Type), setOf, associations));
                Write(Path.Combine(src, "EntityDataModel", "Model", context.Name + ".ssdl"), Ssdl(ns, sets.Select(s => s.Type), setOf, associations));
                Write(Path.Combine(src, "EntityDataModel", "Model", context.Name + ".msl"), Mapping(context.Name, ns, sets.Select(s => s.Type), setOf));
                foreach (var a in associations)
                {
                    // One attribute per association, principal end first. Type names are
                    // unqualified, so the generated file relies on its using of the entity
                    // namespace; the trailing true marks a foreign-key association.
                    relationships.AppendFormat("[assembly: EdmRelationship(\"{0}\", \"{1}\", \"{2}\", RelationshipMultiplicity.{3}, typeof({4}), \"{5}\", RelationshipMultiplicity.{6}, typeof({7}), true)]\n",
                        a.Namespace, a.Name, a.Principal.Role, a.Principal.Multiplicity, a.Principal.Type.Name, a.Dependent.Role, a.Dependent.Multiplicity, a.Dependent.Type.Name);
                }
                Tables(sql, sets.Select(s => s.Type), associations);
            }
            // The relationship file puts [assembly: EdmSchema] before the collected attributes.
            Write(Path.Combine(src, "EntityDataModel", "EdmRelationships.cs"),
                "// Written by ModelGen from the entity classes' navigation properties.\nusing System.Data.Metadata.Edm;\nusing System.Data.Objects.DataClasses;\nusing EVTARIA.BPMN.Web.EntityDataModel;\n\n[assembly: EdmSchema]\n" + relationships);
            Write(Path.Combine(src, "DBScript", "Tables.sql"),
                "-- The tables behind the entity classes, written by ModelGen (EVTARIA.BPMN.Web/ModelGen).\n" + sql);
            // Nonzero when any relationship lacked a principal or a foreign key.
            return unresolved == 0 ? 0 : 1;
        }

        /// <summary>
        /// The first attribute of type T declared on the member itself (not inherited), or null
        /// when there is none.
        /// </summary>
        static T Attr<T>(MemberInfo m) where T : Attribute
        {
            return (T)m.GetCustomAttributes(typeof(T), false).FirstOrDefault();
        }

        /// <summary>
        /// Public instance properties declared on the type itself that carry [EdmScalarProperty]:
        /// key properties first, then in metadata token order. This order fixes the column order in
        /// all four outputs.
        /// </summary>
        static IEnumerable<PropertyInfo> Scalars(Type t)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => Attr<EdmScalarPropertyAttribute>(p) != null).OrderBy(p => Attr<EdmScalarPropertyAttribute>(p).EntityKeyProperty ? 0 : 1).ThenBy(p => p.MetadataToken);
        }

        /// <summary>
        /// Navigation properties declared on the type itself, in metadata token order.
        /// </summary>
        static IEnumerable<PropertyInfo> Navigations(Type t)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => Attr<EdmRelationshipNavigationPropertyAttribute>(p) != null).OrderBy(p => p.MetadataToken);
        }

        /// <summary>
        /// A generic property type, which is a collection, leads to its first type argument; any
        /// other property leads to its own type.
        /// </summary>
        static Type Target(PropertyInfo nav)
        {
            return nav.PropertyType.IsGenericType ? nav.PropertyType.GetGenericArguments()[0] : nav.PropertyType;
        }

        /// <summary>
        /// Any generic property type counts as the many side.
        /// </summary>
        static bool IsMany(PropertyInfo nav)
        {
            return nav.PropertyType.IsGenericType;
        }

        /// <summary>
        /// Drops the prefix up to the first underscore: HR_Employee becomes Employee and Sys_User
        /// becomes User, while a name without an underscore stays as it is.
        /// </summary>
        static string Bare(string typeName)
        {
            int i = typeName.IndexOf('_');
            return i < 0 ? typeName : typeName.Substring(i + 1);
        }

        /// <summary>
        /// Pairs up navigation properties from all entity types of a context by relationship name,
        /// then settles each relationship's principal, dependent and foreign key column. A
        /// relationship that cannot be settled is printed to standard error, counted in unresolved
        /// and left out of the result, and so out of every output.
        /// </summary>
        static List<Association> Associations(IEnumerable<Type> entityTypes, ref int unresolved)
        {
            var navs = entityTypes.SelectMany(t => Navigations(t).Select(p => new { Owner = t, Nav = p, A = Attr<EdmRelationshipNavigationPropertyAttribute>(p) }))
                .GroupBy(n => n.A.RelationshipName).OrderBy(g => g.Key, StringComparer.Ordinal);
            var result = new List<Association>();
            foreach (var g in navs)
            {
                // Each navigation names the role it leads to; its owner stands at the other role.
                var ends = new Dictionary<string, End>();
                foreach (var n in g)
                {
                    // Ends are keyed by role, so a navigation to a role already seen replaces that
                    // end. A collection gives Many, and a single reference gives ZeroOrOne for
                    // now.
                    ends[n.A.TargetRoleName] = new End { Role = n.A.TargetRoleName, Type = Target(n.Nav), Multiplicity = IsMany(n.Nav) ? RelationshipMultiplicity.Many : RelationshipMultiplicity.ZeroOrOne };
                }
                // Only one side has a navigation property, so the missing end is that property's
                // owner, with the opposite multiplicity. Its role is the owner's name, with 1
                // appended when that equals the target role, as in a self reference: owner Item
                // navigating to role Item gets role Item1.
                if (ends.Count == 1)
                {
                    var n = g.First();
                    string role = n.Owner.Name == n.A.TargetRoleName ? n.Owner.Name + "1" : n.Owner.Name;
                    var only = ends.Values.First();
                    ends[role] = new End { Role = role, Type = n.Owner, Multiplicity = only.Multiplicity == RelationshipMultiplicity.Many ? RelationshipMultiplicity.ZeroOrOne : RelationshipMultiplicity.Many };
                }
                var pair = ends.Values.ToList();
                // The principal is the first end that is not Many while another end is Many. Two
                // Many ends, or two single ends, give no principal.
                var principal = pair.FirstOrDefault(e => e.Multiplicity != RelationshipMultiplicity.Many && pair.Any(o => o != e && o.Multiplicity == RelationshipMultiplicity.Many));
                if (principal == null)
                {
                    Console.Error.WriteLine("no many end: " + g.Key);
                    unresolved++;
                    continue;
                }
                var dependent = pair.First(e => e != principal);
                string fk;
                // A column listed in ForeignKeys wins; otherwise names are tried in order. For a
                // principal AB_Items the order is ItemsID, ItemID (trailing s trimmed), then
                // AB_ItemsID, and a self reference tries ParentID first. A name counts only if the
                // dependent has a public property of that name with [EdmScalarProperty].
                if (!ForeignKeys.TryGetValue(g.Key, out fk))
                {
                    var candidates = new List<string> { Bare(principal.Type.Name) + "ID", Bare(principal.Type.Name).TrimEnd('s') + "ID", principal.Type.Name + "ID" };
                    if (principal.Type == dependent.Type) candidates.Insert(0, "ParentID");
                    fk = candidates.FirstOrDefault(c => dependent.Type.GetProperty(c) != null && Attr<EdmScalarPropertyAttribute>(dependent.Type.GetProperty(c)) != null);
                }
                if (fk == null)
                {
                    // The dependent's scalar property names are listed to help choose the entry to
                    // add to ForeignKeys.
                    Console.Error.WriteLine("foreign key? " + g.Key + ": " + dependent.Type.Name + " -> " + principal.Type.Name + "  (" + string.Join(", ", Scalars(dependent.Type).Select(p => p.Name)) + ")");
                    unresolved++;
                    continue;
                }
                var fkProp = dependent.Type.GetProperty(fk);
                // A nullable foreign key makes the principal 0..1, and a non-nullable one makes it
                // 1; the dependent keeps the multiplicity set above.
                principal.Multiplicity = Attr<EdmScalarPropertyAttribute>(fkProp).IsNullable ? RelationshipMultiplicity.ZeroOrOne : RelationshipMultiplicity.One;
                result.Add(new Association { Namespace = g.First().A.RelationshipNamespaceName, Name = g.Key, Principal = principal, Dependent = dependent, ForeignKey = fk });
            }
            return result;
        }

        /// <summary>
        /// EDM notation: Many is *, One is 1, and anything else is 0..1.
        /// </summary>
        static string Multiplicity(RelationshipMultiplicity m)
        {
            return m == RelationshipMultiplicity.Many ? "*" : m == RelationshipMultiplicity.One ? "1" : "0..1";
        }

        /// <summary>
        /// int? gives int; a type that is not Nullable&lt;T&gt; is returned unchanged.
        /// </summary>
        static Type Underlying(Type t)
        {
            return Nullable.GetUnderlyingType(t) ?? t;
        }

        /// <summary>
        /// CSDL facets for the column types that StoreType gives: unlimited variable-length Unicode
        /// strings, unlimited variable-length binary, decimal with precision 18 and scale 4, and
        /// DateTime with precision 3. Other types get no facets.
        /// </summary>
        static object[] ConceptualFacets(Type t)
        {
            t = Underlying(t);
            if (t == typeof(string)) return new object[] { new XAttribute("MaxLength", "Max"), new XAttribute("Unicode", "true"), new XAttribute("FixedLength", "false") };
            if (t == typeof(byte[])) return new object[] { new XAttribute("MaxLength", "Max"), new XAttribute("FixedLength", "false") };
            if (t == typeof(decimal)) return new object[] { new XAttribute("Precision", "18"), new XAttribute("Scale", "4") };
            if (t == typeof(DateTime)) return new object[] { new XAttribute("Precision", "3") };
            return new object[0];
        }

        /// <summary>
        /// The CLR type's short name serves as the EDM type name, such as Int32 or DateTime; byte[]
        /// is the one type renamed, to Binary.
        /// </summary>
        static string EdmType(Type t)
        {
            t = Underlying(t);
            if (t == typeof(byte[])) return "Binary";
            return t.Name;
        }

        /// <summary>
        /// The SQL Server column type for a scalar's CLR type, with nullability stripped. The SSDL
        /// and the table SQL both take it from here, so they agree. Any other type throws
        /// NotSupportedException with the type's name, which ends the run.
        /// </summary>
        static string StoreType(Type t)
        {
            t = Underlying(t);
            if (t == typeof(int)) return "int";
            if (t == typeof(string)) return "nvarchar(max)";
            if (t == typeof(bool)) return "bit";
            if (t == typeof(DateTime)) return "datetime";
            if (t == typeof(decimal)) return "decimal";
            if (t == typeof(byte[])) return "varbinary(max)";
            if (t == typeof(double)) return "float";
            if (t == typeof(long)) return "bigint";
            if (t == typeof(short)) return "smallint";
            if (t == typeof(byte)) return "tinyint";
            if (t == typeof(Guid)) return "uniqueidentifier";
            throw new NotSupportedException(t.FullName);
        }

        /// <summary>
        /// Only a single int key, nullable or not, is an identity column; a composite key or a key
        /// of another type gets no identity.
        /// </summary>
        static bool IsIdentity(Type entity, PropertyInfo p)
        {
            var keys = Scalars(entity).Where(k => Attr<EdmScalarPropertyAttribute>(k).EntityKeyProperty).ToList();
            return keys.Count == 1 && keys[0] == p && Underlying(p.PropertyType) == typeof(int);
        }

        /// <summary>
        /// Builds the conceptual schema. It writes the entity container with its sets and
        /// association sets, then each entity type's key, properties and navigations. Last come the
        /// associations, each with its ends and a referential constraint in which the principal is
        /// always referenced by its ID property.
        /// </summary>
        static XDocument Csdl(string container, string ns, IEnumerable<Type> entityTypes, Dictionary<Type, string> setOf, List<Association> associations)
        {
            var schema = new XElement(Edm + "Schema", new XAttribute("Namespace", ns), new XAttribute("Alias", "Self"),
                new XAttribute(XNamespace.Xmlns + "annotation", Annotation));
            var ec = new XElement(Edm + "EntityContainer", new XAttribute("Name", container), new XAttribute(Annotation + "LazyLoadingEnabled", "true"));
            schema.Add(ec);
            // Sets name their entity type by the namespace plus the class name.
            foreach (var t in entityTypes) ec.Add(new XElement(Edm + "EntitySet", new XAttribute("Name", setOf[t]), new XAttribute("EntityType", ns + "." + t.Name)));
            foreach (var a in associations)
            {
                ec.Add(new XElement(Edm + "AssociationSet", new XAttribute("Name", a.Name), new XAttribute("Association", ns + "." + a.Name),
                    new XElement(Edm + "End", new XAttribute("Role", a.Principal.Role), new XAttribute("EntitySet", setOf[a.Principal.Type])),
                    new XElement(Edm + "End", new XAttribute("Role", a.Dependent.Role), new XAttribute("EntitySet", setOf[a.Dependent.Type]))));
            }
            foreach (var t in entityTypes)
            {
                var et = new XElement(Edm + "EntityType", new XAttribute("Name", t.Name),
                    new XElement(Edm + "Key", Scalars(t).Where(p => Attr<EdmScalarPropertyAttribute>(p).EntityKeyProperty).Select(p => new XElement(Edm + "PropertyRef", new XAttribute("Name", p.Name)))));
                foreach (var p in Scalars(t))
                {
                    et.Add(new XElement(Edm + "Property", new XAttribute("Name", p.Name), new XAttribute("Type", EdmType(p.PropertyType)),
                        new XAttribute("Nullable", Attr<EdmScalarPropertyAttribute>(p).IsNullable ? "true" : "false"), ConceptualFacets(p.PropertyType),
                        IsIdentity(t, p) ? new XAttribute(Annotation + "StoreGeneratedPattern", "Identity") : null));
                }
                foreach (var p in Navigations(t))
                {
                    var na = Attr<EdmRelationshipNavigationPropertyAttribute>(p);
                    var a = associations.FirstOrDefault(x => x.Name == na.RelationshipName);
                    // Navigations of a relationship that Associations left out are skipped.
                    if (a == null) continue;
                    // FromRole is the end opposite the role navigated to: a navigation from a
                    // dependent to its principal's role starts at the dependent's role.
                    string from = a.Principal.Role == na.TargetRoleName ? a.Dependent.Role : a.Principal.Role;
                    et.Add(new XElement(Edm + "NavigationProperty", new XAttribute("Name", p.Name), new XAttribute("Relationship", ns + "." + a.Name),
                        new XAttribute("FromRole", from), new XAttribute("ToRole", na.TargetRoleName)));
                }
                schema.Add(et);
            }
            foreach (var a in associations)
            {
                // Both ends carry their multiplicities; the constraint ties the principal's ID to
                // the dependent's foreign key column.
                schema.Add(new XElement(Edm + "Association", new XAttribute("Name", a.Name),
                    new XElement(Edm + "End", new XAttribute("Role", a.Principal.Role), new XAttribute("Type", ns + "." + a.Principal.Type.Name), new XAttribute("Multiplicity", Multiplicity(a.Principal.Multiplicity))),
                    new XElement(Edm + "End", new XAttribute("Role", a.Dependent.Role), new XAttribute("Type", ns + "." + a.Dependent.Type.Name), new XAttribute("Multiplicity", Multiplicity(a.Dependent.Multiplicity))),
                    new XElement(Edm + "ReferentialConstraint",
                        new XElement(Edm + "Principal", new XAttribute("Role", a.Principal.Role), new XElement(Edm + "PropertyRef", new XAttribute("Name", "ID"))),
                        new XElement(Edm + "Dependent", new XAttribute("Role", a.Dependent.Role), new XElement(Edm + "PropertyRef", new XAttribute("Name", a.ForeignKey))))));
            }
            return new XDocument(schema);
        }

        static XDocument Ssdl(string ns, IEnumerable<Type> entityTypes, Dictionary<Type, string> setOf, List<Association> associations)
        {
            // Store names: the namespace gains .Store, and store entity types and sets take the
            // set name rather than the class name.
            string storeNs = ns + ".Store";
            var schema = new XElement(SsdlNs + "Schema", new XAttribute("Namespace", storeNs), new XAttribute("Alias", "Self"),
                new XAttribute("Provider", "System.Data.SqlClient"), new XAttribute("ProviderManifestToken", "2008"),
                new XAttribute(XNamespace.Xmlns + "store", Store));
            var ec = new XElement(SsdlNs + "EntityContainer", new XAttribute("Name", ns + "StoreContainer"));
            schema.Add(ec);
            foreach (var t in entityTypes)
                ec.Add(new XElement(SsdlNs + "EntitySet", new XAttribute("Name", setOf[t]), new XAttribute("EntityType", storeNs + "." + setOf[t]),
                    new XAttribute(Store + "Type", "Tables"), new XAttribute("Schema", "dbo")));
            foreach (var a in associations)
            {
                ec.Add(new XElement(SsdlNs + "AssociationSet", new XAttribute("Name", a.Name), new XAttribute("Association", storeNs + "." + a.Name),
                    new XElement(SsdlNs + "End", new XAttribute("Role", a.Principal.Role), new XAttribute("EntitySet", setOf[a.Principal.Type])),
                    new XElement(SsdlNs + "End", new XAttribute("Role", a.Dependent.Role), new XAttribute("EntitySet", setOf[a.Dependent.Type]))));
            }
            foreach (var t in entityTypes)
            {
                var et = new XElement(SsdlNs + "EntityType", new XAttribute("Name", setOf[t]),
                    new XElement(SsdlNs + "Key", Scalars(t).Where(p => Attr<EdmScalarPropertyAttribute>(p).EntityKeyProperty).Select(p => new XElement(SsdlNs + "PropertyRef", new XAttribute("Name", p.Name)))));
                foreach (var p in Scalars(t))
                {
                    string st = StoreType(p.PropertyType);
                    et.Add(new XElement(SsdlNs + "Property", new XAttribute("Name", p.Name), new XAttribute("Type", st),
                        new XAttribute("Nullable", Attr<EdmScalarPropertyAttribute>(p).IsNullable ? "true" : "false"),
                        st == "decimal" ? new object[] { new XAttribute("Precision", "18"), new XAttribute("Scale", "4") } : null,
                        IsIdentity(t, p) ? new XAttribute("StoreGeneratedPattern", "Identity") : null));
                }
                schema.Add(et);
            }
            foreach (var a in associations)
            {
                schema.Add(new XElement(SsdlNs + "Association", new XAttribute("Name", a.Name),
                    new XElement(SsdlNs + "End", new XAttribute("Role", a.Principal.Role), new XAttribute("Type", storeNs + "." + setOf[a.Principal.Type]), new XAttribute("Multiplicity", Multiplicity(a.Principal.Multiplicity))),
                    new XElement(SsdlNs + "End", new XAttribute("Role", a.Dependent.Role), new XAttribute("Type", storeNs + "." + setOf[a.Dependent.Type]), new XAttribute("Multiplicity", "*")),
                    new XElement(SsdlNs + "ReferentialConstraint",
                        new XElement(SsdlNs + "Principal", new XAttribute("Role", a.Principal.Role), new XElement(SsdlNs + "PropertyRef", new XAttribute("Name", "ID"))),
                        new XElement(SsdlNs + "Dependent", new XAttribute("Role", a.Dependent.Role), new XElement(SsdlNs + "PropertyRef", new XAttribute("Name", a.ForeignKey))))));
            }
            return new XDocument(schema);
        }

        /// <summary>
        /// Holds entity set mappings only: each set's entity type maps to the store set of the same
        /// name, and each scalar property maps to a column of its own name.
        /// </summary>
        static XDocument Mapping(string container, string ns, IEnumerable<Type> entityTypes, Dictionary<Type, string> setOf)
        {
            var ecm = new XElement(Msl + "EntityContainerMapping", new XAttribute("StorageEntityContainer", ns + "StoreContainer"), new XAttribute("CdmEntityContainer", container));
            foreach (var t in entityTypes)
            {
                ecm.Add(new XElement(Msl + "EntitySetMapping", new XAttribute("Name", setOf[t]),
                    new XElement(Msl + "EntityTypeMapping", new XAttribute("TypeName", ns + "." + t.Name),
                        new XElement(Msl + "MappingFragment", new XAttribute("StoreEntitySet", setOf[t]),
                            Scalars(t).Select(p => new XElement(Msl + "ScalarProperty", new XAttribute("Name", p.Name), new XAttribute("ColumnName", p.Name)))))));
            }
            return new XDocument(new XElement(Msl + "Mapping", new XAttribute("Space", "C-S"), ecm));
        }

        /// <summary>
        /// Appends one CREATE TABLE per entity type, then one foreign key constraint per
        /// association, so every referenced table exists when its constraint runs. Each statement
        /// ends with a GO line, the batch break that DBLoad splits on.
        /// </summary>
        static void Tables(StringBuilder sql, IEnumerable<Type> entityTypes, List<Association> associations)
        {
            foreach (var t in entityTypes)
            {
                sql.AppendFormat("\nCREATE TABLE [dbo].[{0}](\n", t.Name);
                foreach (var p in Scalars(t))
                {
                    string st = StoreType(p.PropertyType);
                    // A decimal column is given precision 18 and scale 4.
                    if (st == "decimal") st = "decimal(18, 4)";
                    // A non-null single int key ID gives [ID] int IDENTITY(1,1) NOT NULL, and a
                    // nullable string Name gives [Name] nvarchar(MAX) NULL.
                    sql.AppendFormat("    [{0}] {1}{2} {3},\n", p.Name, st.Replace("(max)", "(MAX)"), IsIdentity(t, p) ? " IDENTITY(1,1)" : "",
                        Attr<EdmScalarPropertyAttribute>(p).IsNullable ? "NULL" : "NOT NULL");
                }
                // The primary key spans all key columns in Scalars order, giving [A], [B] for a
                // composite key of A and B.
                sql.AppendFormat("    CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED ({1})\n)\nGO\n", t.Name,
                    string.Join(", ", Scalars(t).Where(p => Attr<EdmScalarPropertyAttribute>(p).EntityKeyProperty).Select(p => "[" + p.Name + "]")));
            }
            foreach (var a in associations)
            {
                // Every foreign key points at the principal's ID column; names in CascadeDeletes
                // add ON DELETE CASCADE.
                sql.AppendFormat("ALTER TABLE [dbo].[{0}] WITH CHECK ADD CONSTRAINT [{1}] FOREIGN KEY([{2}]) REFERENCES [dbo].[{3}] ([ID]){4}\nGO\n",
                    a.Dependent.Type.Name, a.Name, a.ForeignKey, a.Principal.Type.Name, CascadeDeletes.Contains(a.Name) ? " ON DELETE CASCADE" : string.Empty);
            }
        }

        /// <summary>
        /// Creates the folder if needed; strings are written as UTF-8 without a byte order mark.
        /// </summary>
        static void Write(string path, object content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var doc = content as XDocument;
            if (doc != null)
            {
                // The XML is saved through a writer using UTF-8 without a byte order mark.
                using (var w = new StreamWriter(path, false, new UTF8Encoding(false))) doc.Save(w);
                // The saved XML is read back and rewritten with LF line ends, any utf-16 replaced
                // by utf-8, and a closing newline.
                File.WriteAllText(path, File.ReadAllText(path).Replace("\r\n", "\n").Replace("utf-16", "utf-8") + "\n");
            }
            else
            {
                File.WriteAllText(path, (string)content, new UTF8Encoding(false));
            }
        }
    }
}
