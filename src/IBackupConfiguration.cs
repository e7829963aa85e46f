using Amazon.CDK;
using Amazon.CDK.AWS.Events;
using Amazon.JSII.Runtime.Deputy;

namespace Io.Github.ValsaVo
{
    /// <summary>This is the configuration for a repository backup.</summary>
    [JsiiInterface(nativeType: typeof(IBackupConfiguration), fullyQualifiedName: "azure-devops-repository-archiver.BackupConfiguration")]
    public interface IBackupConfiguration
    {
        /// <summary>The Azure DevOps organization name.</summary>
        [JsiiProperty(name: "organizationName", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
        string OrganizationName
        {
            // This has no default body, unlike Schedule, so every implementer must supply it.
            get;
        }

        /// <summary>The Azure DevOps project name.</summary>
        [JsiiProperty(name: "projectName", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
        string ProjectName
        {
            get;
        }

        /// <summary>The Azure DevOps repository names.</summary>
        [JsiiProperty(name: "repositoryNames", typeJson: "{\"collection\":{\"elementtype\":{\"primitive\":\"string\"},\"kind\":\"array\"}}", isOptional: false)]
        string[] RepositoryNames
        {
            get;
        }

        /// <summary>The ARN of the secret.</summary>
        [JsiiProperty(name: "secretArn", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
        string SecretArn
        {
            get;
        }

        /// <summary>Determines the frequency at which the repositories of this backup configuration operation shall be backed up.</summary>
        [JsiiOptional]
        [JsiiProperty(name: "schedule", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_events.Schedule\"}", isOptional: true)]
        public Schedule? Schedule
        {
            get
            {
                // The default of null lets implementers omit the schedule. The public modifier on
                // an interface member needs C# 8 or later.
                return null;
            }
        }

        /// <summary>
        /// This proxy wraps configurations that arrive from the runtime as references. All reads go
        /// through GetInstanceProperty by jsii name.
        /// </summary>
        [JsiiTypeProxy(nativeType: typeof(IBackupConfiguration), fullyQualifiedName: "azure-devops-repository-archiver.BackupConfiguration")]
        internal sealed class _Proxy: DeputyBase, IBackupConfiguration
        {
            /// <summary>
            /// The constructor is private, so the runtime alone creates these proxies, each from an
            /// existing reference.
            /// </summary>
            private _Proxy(ByRefValue reference): base(reference)
            {
            }

            /// <summary>The Azure DevOps organization name.</summary>
            [JsiiProperty(name: "organizationName", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
            public string OrganizationName
            {
                // A null returned by the runtime passes through despite the non-nullable type.
                get => GetInstanceProperty<string>()!;
            }

            /// <summary>The Azure DevOps project name.</summary>
            [JsiiProperty(name: "projectName", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
            public string ProjectName
            {
                get => GetInstanceProperty<string>()!;
            }

            /// <summary>The Azure DevOps repository names.</summary>
            [JsiiProperty(name: "repositoryNames", typeJson: "{\"collection\":{\"elementtype\":{\"primitive\":\"string\"},\"kind\":\"array\"}}", isOptional: false)]
            public string[] RepositoryNames
            {
                // Whatever array the runtime holds is returned, including an empty one.
                get => GetInstanceProperty<string[]>()!;
            }

            /// <summary>The ARN of the secret.</summary>
            [JsiiProperty(name: "secretArn", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
            public string SecretArn
            {
                get => GetInstanceProperty<string>()!;
            }

            /// <summary>Determines the frequency at which the repositories of this backup configuration operation shall be backed up.</summary>
            [JsiiOptional]
            [JsiiProperty(name: "schedule", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_events.Schedule\"}", isOptional: true)]
            public Schedule? Schedule
            {
                // This is null when the configuration was given no schedule.
                get => GetInstanceProperty<Schedule?>();
            }
        }
    }
}
