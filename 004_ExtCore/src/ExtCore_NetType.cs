/*
 * Holds a context and one static readonly pair per name: a string and an int id. In every pair the
 * string is CL followed by the id zero-padded to six digits, for example CL004538 and 4538. No id
 * repeats within the class or with the pairs in ExtCore_NetMethod and ExtCore_NetProperty. Fields
 * are declared in alphabetical order of name, not id order, and many names match public members of
 * System.Type.
 */
namespace ExtCore
{
    public class ExtCore_NetType
    {

        public ExtCore_Context context;
        



        /// <summary>
        /// The pairs are static readonly rather than const, so other assemblies read the current
        /// values at run time instead of copying them in at compile time.
        /// </summary>
        public static readonly  string _CL_Assembly = "CL004538";
        public static readonly  int    _ID_Assembly = 4538;




        /// <summary>
        /// AssemblyQualifiedName uses 4652 while its alphabetical neighbours Assembly and
        /// Attributes use 4538 and 4540, so an id cannot be inferred from a field's position.
        /// </summary>
        public static readonly  string _CL_AssemblyQualifiedName = "CL004652";
        public static readonly  int    _ID_AssemblyQualifiedName = 4652;




        public static readonly  string _CL_Attributes = "CL004540";
        public static readonly  int    _ID_Attributes = 4540;




        /// <summary>
        /// BaseName, 4529, is not a System.Type member name, unlike BaseType below it.
        /// </summary>
        public static readonly  string _CL_BaseName = "CL004529";
        public static readonly  int    _ID_BaseName = 4529;




        /// <summary>
        /// BaseType, DeclaringType, Delimiter through GUID, then IsAbstract, IsArray and
        /// IsAutoClass through IsByRef take 4653 to 4666 in declaration order. Fields from the 4528
        /// to 4540 range, such as DefaultBinder and HasElementType, are interleaved among them.
        /// </summary>
        public static readonly  string _CL_BaseType = "CL004653";
        public static readonly  int    _ID_BaseType = 4653;




        public static readonly  string _CL_DeclaringType = "CL004654";
        public static readonly  int    _ID_DeclaringType = 4654;




        public static readonly  string _CL_DefaultBinder = "CL004539";
        public static readonly  int    _ID_DefaultBinder = 4539;




        public static readonly  string _CL_Delimiter = "CL004655";
        public static readonly  int    _ID_Delimiter = 4655;




        public static readonly  string _CL_EmptyTypes = "CL004656";
        public static readonly  int    _ID_EmptyTypes = 4656;




        public static readonly  string _CL_FilterAttribute = "CL004657";
        public static readonly  int    _ID_FilterAttribute = 4657;




        public static readonly  string _CL_FilterName = "CL004658";
        public static readonly  int    _ID_FilterName = 4658;




        public static readonly  string _CL_FilterNameIgnoreCase = "CL004659";
        public static readonly  int    _ID_FilterNameIgnoreCase = 4659;




        public static readonly  string _CL_FullName = "CL004660";
        public static readonly  int    _ID_FullName = 4660;




        public static readonly  string _CL_GUID = "CL004661";
        public static readonly  int    _ID_GUID = 4661;




        /// <summary>
        /// The HasElementType id, 4536, falls between those of Name (4534) and IsAnsiClass (4537),
        /// which again shows the ids do not follow name order.
        /// </summary>
        public static readonly  string _CL_HasElementType = "CL004536";
        public static readonly  int    _ID_HasElementType = 4536;




        public static readonly  string _CL_IsAbstract = "CL004662";
        public static readonly  int    _ID_IsAbstract = 4662;




        public static readonly  string _CL_IsAnsiClass = "CL004537";
        public static readonly  int    _ID_IsAnsiClass = 4537;




        public static readonly  string _CL_IsArray = "CL004663";
        public static readonly  int    _ID_IsArray = 4663;




        public static readonly  string _CL_IsAutoClass = "CL004664";
        public static readonly  int    _ID_IsAutoClass = 4664;




        public static readonly  string _CL_IsAutoLayout = "CL004665";
        public static readonly  int    _ID_IsAutoLayout = 4665;




        public static readonly  string _CL_IsByRef = "CL004666";
        public static readonly  int    _ID_IsByRef = 4666;




        /// <summary>
        /// From IsClass to IsUnicodeClass the ids run 4604 to 4626 without a gap, one per field in
        /// declaration order.
        /// </summary>
        public static readonly  string _CL_IsClass = "CL004604";
        public static readonly  int    _ID_IsClass = 4604;




        public static readonly  string _CL_IsCOMObject = "CL004605";
        public static readonly  int    _ID_IsCOMObject = 4605;




        public static readonly  string _CL_IsContextful = "CL004606";
        public static readonly  int    _ID_IsContextful = 4606;




        public static readonly  string _CL_IsEnum = "CL004607";
        public static readonly  int    _ID_IsEnum = 4607;




        public static readonly  string _CL_IsExplicitLayout = "CL004608";
        public static readonly  int    _ID_IsExplicitLayout = 4608;




        public static readonly  string _CL_IsImport = "CL004609";
        public static readonly  int    _ID_IsImport = 4609;




        public static readonly  string _CL_IsInterface = "CL004610";
        public static readonly  int    _ID_IsInterface = 4610;




        public static readonly  string _CL_IsLayoutSequential = "CL004611";
        public static readonly  int    _ID_IsLayoutSequential = 4611;




        public static readonly  string _CL_IsMarshalByRef = "CL004612";
        public static readonly  int    _ID_IsMarshalByRef = 4612;




        public static readonly  string _CL_IsNestedAssembly = "CL004613";
        public static readonly  int    _ID_IsNestedAssembly = 4613;




        /// <summary>
        /// IsNestedFamANDAssem and IsNestedFamORAssem differ only in AND versus OR, with ids 4614
        /// and 4616.
        /// </summary>
        public static readonly  string _CL_IsNestedFamANDAssem = "CL004614";
        public static readonly  int    _ID_IsNestedFamANDAssem = 4614;




        public static readonly  string _CL_IsNestedFamily = "CL004615";
        public static readonly  int    _ID_IsNestedFamily = 4615;




        public static readonly  string _CL_IsNestedFamORAssem = "CL004616";
        public static readonly  int    _ID_IsNestedFamORAssem = 4616;




        public static readonly  string _CL_IsNestedPrivate = "CL004617";
        public static readonly  int    _ID_IsNestedPrivate = 4617;




        public static readonly  string _CL_IsNestedPublic = "CL004618";
        public static readonly  int    _ID_IsNestedPublic = 4618;




        public static readonly  string _CL_IsNotPublic = "CL004619";
        public static readonly  int    _ID_IsNotPublic = 4619;




        public static readonly  string _CL_IsPointer = "CL004620";
        public static readonly  int    _ID_IsPointer = 4620;




        public static readonly  string _CL_IsPrimitive = "CL004621";
        public static readonly  int    _ID_IsPrimitive = 4621;




        public static readonly  string _CL_IsPublic = "CL004622";
        public static readonly  int    _ID_IsPublic = 4622;




        public static readonly  string _CL_IsSealed = "CL004623";
        public static readonly  int    _ID_IsSealed = 4623;




        public static readonly  string _CL_IsSerializable = "CL004624";
        public static readonly  int    _ID_IsSerializable = 4624;




        public static readonly  string _CL_IsSpecialName = "CL004625";
        public static readonly  int    _ID_IsSpecialName = 4625;




        public static readonly  string _CL_IsUnicodeClass = "CL004626";
        public static readonly  int    _ID_IsUnicodeClass = 4626;




        /// <summary>
        /// IsValueType jumps to 4634 after IsUnicodeClass at 4626. The run continues with
        /// MemberType at 4635, Module at 4636 and Namespace at 4637, while Missing, Name and
        /// ReflectedType are interleaved from the 4528 to 4534 range.
        /// </summary>
        public static readonly  string _CL_IsValueType = "CL004634";
        public static readonly  int    _ID_IsValueType = 4634;




        public static readonly  string _CL_MemberType = "CL004635";
        public static readonly  int    _ID_MemberType = 4635;




        /// <summary>
        /// Missing holds 4528, the lowest id in the class; IsByRef holds the highest, 4666.
        /// </summary>
        public static readonly  string _CL_Missing = "CL004528";
        public static readonly  int    _ID_Missing = 4528;




        public static readonly  string _CL_Module = "CL004636";
        public static readonly  int    _ID_Module = 4636;




        public static readonly  string _CL_Name = "CL004534";
        public static readonly  int    _ID_Name = 4534;




        public static readonly  string _CL_Namespace = "CL004637";
        public static readonly  int    _ID_Namespace = 4637;




        public static readonly  string _CL_ReflectedType = "CL004530";
        public static readonly  int    _ID_ReflectedType = 4530;




        /// <summary>
        /// Type takes 4641, above TypeHandle, TypeInitializer and UnderlyingSystemType at 4638 to
        /// 4640, although it is declared before them.
        /// </summary>
        public static readonly  string _CL_Type = "CL004641";
        public static readonly  int    _ID_Type = 4641;




        public static readonly  string _CL_TypeHandle = "CL004638";
        public static readonly  int    _ID_TypeHandle = 4638;




        public static readonly  string _CL_TypeInitializer = "CL004639";
        public static readonly  int    _ID_TypeInitializer = 4639;




        public static readonly  string _CL_UnderlyingSystemType = "CL004640";
        public static readonly  int    _ID_UnderlyingSystemType = 4640;










        /// <summary>
        /// The constructor only stores the context. The label pairs are static and shared by all
        /// instances.
        /// </summary>
        public ExtCore_NetType(ExtCore_Context context)   
        {
            this.context = context;
        }
    }
}
