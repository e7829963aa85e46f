/*
 * Defines the .NET side of a jsii-bridged construct whose real object lives in the jsii runtime.
 * The public constructor packs scope, id and props into DeputyProps so the base class can create
 * the runtime object. The protected constructors let the runtime or subclasses wrap an existing
 * reference or ready-made DeputyProps. Each property keeps no .NET field and reads or writes the
 * value on the runtime object.
 */
using System.ComponentModel;
using Amazon.CDK;
using Amazon.CDK.AWS.Events;
using Amazon.CDK.AWS.IAM;
using Amazon.CDK.AWS.KMS;
using Amazon.CDK.AWS.Lambda;
using Amazon.CDK.AWS.Logs;
using Amazon.CDK.AWS.S3;
using Amazon.CDK.AWS.SecretsManager;
using Amazon.CDK.AWS.SNS;
using Amazon.JSII.Runtime.Deputy;

namespace Io.Github.ValsaVo
{
    /// <summary>This AWS CDK Construct creates the AWS resources required for archiving the repositories in Azure DevOps.</summary>
    [JsiiClass(nativeType: typeof(Archiver), fullyQualifiedName: "azure-devops-repository-archiver.Archiver", parametersJson: "[{\"name\":\"scope\",\"type\":{\"fqn\":\"constructs.Construct\"}},{\"name\":\"id\",\"type\":{\"primitive\":\"string\"}},{\"name\":\"props\",\"type\":{\"fqn\":\"azure-devops-repository-archiver.ArchiverProperties\"}}]")]
    public class Archiver : Constructs.Construct
    {
        /// <remarks>stability: experimental</remarks>
        public Archiver(Constructs.Construct scope, string id, IArchiverProperties props): base(_MakeDeputyProps(scope, id, props))
        {
        }

        /// <summary>
        /// A static helper is used because a base-constructor argument must be a single expression
        /// evaluated before the instance exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static DeputyBase.DeputyProps _MakeDeputyProps(Constructs.Construct scope, string id, IArchiverProperties props)
        {
            // The array order must match the parameter order declared in parametersJson (scope,
            // id, props), or the runtime receives arguments in the wrong positions.
            return new DeputyBase.DeputyProps(new object[]{scope, id, props});
        }

        /// <summary>
        /// Wraps an object reference the runtime already holds instead of creating a new construct;
        /// the attribute hides it from IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Archiver(ByRefValue reference): base(reference)
        {
        }

        /// <summary>
        /// Lets a subclass pass DeputyProps it has already built, skipping _MakeDeputyProps.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Archiver(DeputyProps props): base(props)
        {
        }

        /// <summary>The archive bucket.</summary>
        [JsiiProperty(name: "bucket", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_s3.Bucket\"}", isOptional: false, isOverride: false)]
        public virtual Bucket Bucket
        {
            // The getter resolves the property from the calling member and its JsiiProperty name
            // "bucket", so renaming the attribute breaks the lookup.
            get => GetInstanceProperty<Bucket>();
            set => SetInstanceProperty(value);
        }

        /// <summary>The KMS key used by the archive bucket.</summary>
        [JsiiProperty(name: "kmsKey", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_kms.Key\"}", isOptional: false, isOverride: false)]
        public virtual Key KmsKey
        {
            get => GetInstanceProperty<Key>();
            set => SetInstanceProperty(value);
        }

        /// <summary>The Log group used by the AWS Lambda function.</summary>
        [JsiiProperty(name: "logGroup", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_logs.LogGroup\"}", isOptional: false, isOverride: false)]
        public virtual LogGroup LogGroup
        {
            get => GetInstanceProperty<LogGroup>();
            set => SetInstanceProperty(value);
        }

        /// <summary>The properties of this AWS CDK Construct.</summary>
        [JsiiProperty(name: "props", typeJson: "{\"fqn\":\"azure-devops-repository-archiver.ArchiverProperties\"}", isOptional: false, isOverride: false)]
        public virtual IArchiverProperties Props
        {
            // The ! suppresses the nullable warning because the attribute marks props as
            // non-optional.
            get => GetInstanceProperty<IArchiverProperties>()!;
            set => SetInstanceProperty(value);
        }

        /// <summary>The SNS topic which is used to report the archiver results.</summary>
        [JsiiProperty(name: "topic", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_sns.Topic\"}", isOptional: false, isOverride: false)]
        public virtual Topic Topic
        {
            get => GetInstanceProperty<Topic>();
            set => SetInstanceProperty(value);
        }
    }
}
