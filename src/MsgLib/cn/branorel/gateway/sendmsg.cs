namespace MsgLib.cn.branorel.gateway {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://branorel.cn/")]
    public class SendResult {
        private int retCodeField;
        
        private string gateWayRetutrnField;
        
        private int gateWayIdField;

        private string gateWayRetutrn_CnField;
        
        private string blackWordsField;
        
        private string failNoField;
        
        private string shieldNoField;
        
        private string errorDescField;
        
        public int RetCode {
            get {
                return this.retCodeField;
            }
            set {
                this.retCodeField = value;
            }
        }

        public string GateWayRetutrn {
            get {
                return this.gateWayRetutrnField;
            }
            set {
                this.gateWayRetutrnField = value;
            }
        }

        public int GateWayId {
            get {
                return this.gateWayIdField;
            }
            set {
                this.gateWayIdField = value;
            }
        }
        
        public string GateWayRetutrn_Cn {
            get {
                return this.gateWayRetutrn_CnField;
            }
            set {
                this.gateWayRetutrn_CnField = value;
            }
        }

        public string BlackWords {
            get {
                return this.blackWordsField;
            }
            set {
                this.blackWordsField = value;
            }
        }

        public string FailNo {
            get {
                return this.failNoField;
            }
            set {
                this.failNoField = value;
            }
        }

        public string ShieldNo {
            get {
                return this.shieldNoField;
            }
            set {
                this.shieldNoField = value;
            }
        }
        
        public string ErrorDesc {
            get {
                return this.errorDescField;
            }
            set {
                this.errorDescField = value;
            }
        }
    }
}
