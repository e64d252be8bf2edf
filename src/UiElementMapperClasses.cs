namespace Com.HP.HPXML.Mapper {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UiElementMapperClasses {
        
        private UiElementMapperClass[] uiElementMapperClassField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UiElementMapperClass")]
        public UiElementMapperClass[] UiElementMapperClass {
            get {
                return this.uiElementMapperClassField;
            }
            set {
                this.uiElementMapperClassField = value;
            }
        }
    }
}
