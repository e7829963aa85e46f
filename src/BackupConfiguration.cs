using Amazon.CDK;
using Amazon.CDK.AWS.Events;
using Amazon.JSII.Runtime.Deputy;

namespace Io.Github.ValsaVo
{
    /// <summary>This is the configuration for a repository backup.</summary>
    [JsiiByValue(fqn: "azure-devops-repository-archiver.BackupConfiguration")]
    public class BackupConfiguration : IBackupConfiguration
    {
        /// <summary>The Azure DevOps organization name.</summary>
        [JsiiProperty(name: "organizationName", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
        public string OrganizationName
        {
            // JsiiByValue means this object is handed to the runtime as a plain data structure,
            // not as a reference.
            get;
            set;
        }

        /// <summary>The Azure DevOps project name.</summary>
        [JsiiProperty(name: "projectName", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
        public string ProjectName
        {
            get;
            set;
        }

        /// <summary>The Azure DevOps repository names.</summary>
        [JsiiProperty(name: "repositoryNames", typeJson: "{\"collection\":{\"elementtype\":{\"primitive\":\"string\"},\"kind\":\"array\"}}", isOptional: false)]
        public string[] RepositoryNames
        {
            // Nothing here rejects an empty array or duplicate repository names.
            get;
            set;
        }

        /// <summary>The ARN of the secret.</summary>
        [JsiiProperty(name: "secretArn", typeJson: "{\"primitive\":\"string\"}", isOptional: false)]
        public string SecretArn
        {
            // This is a plain string that is not checked here against the ARN format.
            get;
            set;
        }

        /// <summary>Determines the frequency at which the repositories of this backup configuration operation shall be backed up.</summary>
        [JsiiOptional]
        [JsiiProperty(name: "schedule", typeJson: "{\"fqn\":\"aws-cdk-lib.aws_events.Schedule\"}", isOptional: true)]
        public Schedule? Schedule
        {
            // This stays null when the caller gives no schedule.
            get;
            set;
        }
    }
}
