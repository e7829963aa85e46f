using Amazon.CDK;
using Amazon.CDK.AWS.Events;
using Amazon.CDK.AWS.IAM;
using Amazon.CDK.AWS.Lambda;
using Amazon.CDK.AWS.Logs;
using Amazon.CDK.AWS.S3;
using Amazon.CDK.AWS.SecretsManager;
using Amazon.CDK.AWS.SNS;
using Amazon.JSII.Runtime.Deputy;

namespace Io.Github.ValsaVo
{
    /// <summary>The properties for the Archiver construct.</summary>
    [JsiiByValue(fqn: "azure-devops-repository-archiver.ArchiverProperties")]
    public class ArchiverProperties : IArchiverProperties
    {
        /// <summary>Note that a Secret in AWS Secret Manager must exist for every backup configuration.</summary>
        [JsiiProperty(name: "backupConfigurations", typeJson: "{\"collection\":{\"elementtype\":{\"fqn\":\"azure-devops-repository-archiver.BackupConfiguration\"},\"kind\":\"array\"}}", isOptional: false)]
        public IBackupConfiguration[] BackupConfigurations
        {
            // The jsii declaration marks this as required, but the setter still accepts null. An
            // empty array also satisfies the type.
            get;
            set;
        }

        /// <summary>The event that triggers the notifications.</summary>
        [JsiiOptional]
        [JsiiProperty(name: "notificationEvents", typeJson: "{\"collection\":{\"elementtype\":{\"fqn\":\"aws-cdk-lib.aws_s3.EventType\"},\"kind\":\"array\"}}", isOptional: true)]
        public EventType[]? NotificationEvents
        {
            // This stays null unless the caller sets it.
            get;
            set;
        }

        /// <summary>The retention in days of the CloudWatch logs.</summary>
        [JsiiOptional]
        [JsiiProperty(name: "retentionDays", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_logs.RetentionDays\"}", isOptional: true)]
        public RetentionDays? RetentionDays
        {
            // This is a nullable enum, so leaving it unset is distinct from every RetentionDays
            // value.
            get;
            set;
        }
    }
}
