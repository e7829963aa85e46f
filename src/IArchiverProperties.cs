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
    [JsiiInterface(nativeType: typeof(IArchiverProperties), fullyQualifiedName: "azure-devops-repository-archiver.ArchiverProperties")]
    public interface IArchiverProperties
    {
        /// <summary>Note that a Secret in AWS Secret Manager must exist for every backup configuration.</summary>
        [JsiiProperty(name: "backupConfigurations", typeJson: "{\"collection\":{\"elementtype\":{\"fqn\":\"azure-devops-repository-archiver.BackupConfiguration\"},\"kind\":\"array\"}}", isOptional: false)]
        IBackupConfiguration[] BackupConfigurations
        {
            get;
        }

        /// <summary>The event that triggers the notifications.</summary>
        [JsiiOptional]
        [JsiiProperty(name: "notificationEvents", typeJson: "{\"collection\":{\"elementtype\":{\"fqn\":\"aws-cdk-lib.aws_s3.EventType\"},\"kind\":\"array\"}}", isOptional: true)]
        EventType[]? NotificationEvents
        {
            get
            {
                // The default body means implementers may leave this optional member out.
                // ArchiverProperties replaces it with an auto-property.
                return null;
            }
        }

        /// <summary>The retention in days of the CloudWatch logs.</summary>
        [JsiiOptional]
        [JsiiProperty(name: "retentionDays", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_logs.RetentionDays\"}", isOptional: true)]
        RetentionDays? RetentionDays
        {
            get
            {
                // This default applies only to types that do not declare their own RetentionDays.
                return null;
            }
        }

        /// <summary>
        /// The runtime uses this proxy for objects that come back from its side with no matching
        /// .NET class. Each getter reads the value by its jsii name.
        /// </summary>
        [JsiiTypeProxy(nativeType: typeof(IArchiverProperties), fullyQualifiedName: "azure-devops-repository-archiver.ArchiverProperties")]
        internal sealed class _Proxy: DeputyBase, IArchiverProperties
        {
            /// <summary>
            /// The constructor is private, so only the runtime creates proxies, from a reference to
            /// an object it already holds.
            /// </summary>
            private _Proxy(ByRefValue reference): base(reference)
            {
            }

            /// <summary>Note that a Secret in AWS Secret Manager must exist for every backup configuration.</summary>
            [JsiiProperty(name: "backupConfigurations", typeJson: "{\"collection\":{\"elementtype\":{\"fqn\":\"azure-devops-repository-archiver.BackupConfiguration\"},\"kind\":\"array\"}}", isOptional: false)]
            public IBackupConfiguration[] BackupConfigurations
            {
                // The operator does not check the value, so a missing array still arrives as null.
                get => GetInstanceProperty<IBackupConfiguration[]>()!;
            }

            /// <summary>The event that triggers the notifications.</summary>
            [JsiiOptional]
            [JsiiProperty(name: "notificationEvents", typeJson: "{\"collection\":{\"elementtype\":{\"fqn\":\"aws-cdk-lib.aws_s3.EventType\"},\"kind\":\"array\"}}", isOptional: true)]
            public EventType[]? NotificationEvents
            {
                // The nullable type lets an omitted optional array come back as null without a
                // cast failure.
                get => GetInstanceProperty<EventType[]?>();
            }

            /// <summary>The retention in days of the CloudWatch logs.</summary>
            [JsiiOptional]
            [JsiiProperty(name: "retentionDays", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_logs.RetentionDays\"}", isOptional: true)]
            public RetentionDays? RetentionDays
            {
                // The nullable enum lets an omitted retention come back as null rather than as a
                // default enum value.
                get => GetInstanceProperty<RetentionDays?>();
            }
        }
    }
}
