/*
 * Checks how XmlSerializer maps SendResult. When writing, each member element carries the gateway
 * namespace itself. When reading, member elements are accepted if they are bound to that namespace
 * through a prefix.
 */
using System.IO;
using System.Xml.Serialization;
using MsgLib.cn.branorel.gateway;
using Xunit;

namespace MsgLib.Tests
{
    public class SendResultTests
    {
        [Fact]
        public void XmlSerializer_WritesAndReadsGatewayNamespace()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SendResult));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, new SendResult { RetCode = 2 });

            // The root element has no namespace, so each member element declares the namespace on
            // itself.
            Assert.Contains("<RetCode xmlns=\"http://branorel.cn/\">2</RetCode>", writer.ToString());

            // The prefix g is bound to the same namespace URI; the serializer matches elements by
            // URI, not by prefix.
            SendResult read = (SendResult)serializer.Deserialize(new StringReader(
                "<SendResult xmlns:g=\"http://branorel.cn/\"><g:RetCode>2</g:RetCode><g:GateWayId>7</g:GateWayId>"
                + "<g:ErrorDesc>黑名单</g:ErrorDesc></SendResult>"));
            Assert.Equal(2, read.RetCode);
            Assert.Equal(7, read.GateWayId);
            Assert.Equal("黑名单", read.ErrorDesc);
        }
    }
}
