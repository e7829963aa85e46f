import * as path from 'path';
import { Duration } from 'aws-cdk-lib';
import * as events from 'aws-cdk-lib/aws-events';
import * as targets from 'aws-cdk-lib/aws-events-targets';
import * as iam from 'aws-cdk-lib/aws-iam';
import * as kms from 'aws-cdk-lib/aws-kms';
import * as lambda from 'aws-cdk-lib/aws-lambda';
import * as logs from 'aws-cdk-lib/aws-logs';
import * as s3 from 'aws-cdk-lib/aws-s3';
import * as s3n from 'aws-cdk-lib/aws-s3-notifications';
import * as sns from 'aws-cdk-lib/aws-sns';
import { Construct } from 'constructs';

/**
 * This is the configuration for a repository backup.
 */
export interface BackupConfiguration {
  /**
   * The Azure DevOps organization name.
   */
  readonly organizationName: string;

  /**
   * The Azure DevOps project name.
   */
  readonly projectName: string;

  /**
   * The Azure DevOps repository names.
   */
  readonly repositoryNames: string[];

  /**
   * The ARN of the secret.
   */
  readonly secretArn: string;

  /**
   * Determines the frequency at which the repositories of this backup configuration operation shall be backed up.
   */
  readonly schedule?: events.Schedule;
}

/**
 * The properties for the Archiver construct.
 */
export interface ArchiverProperties {
  /**
   * Note that a Secret in AWS Secret Manager must exist for every backup configuration.
   */
  readonly backupConfigurations: BackupConfiguration[];

  /**
   * The event that triggers the notifications.
   */
  readonly notificationEvents?: s3.EventType[];

  /**
   * The retention in days of the CloudWatch logs.
   */
  readonly retentionDays?: logs.RetentionDays;
}

/**
 * This AWS CDK Construct creates the AWS resources required for archiving the repositories in Azure DevOps.
 */
export class Archiver extends Construct {
  /**
   * The properties of this AWS CDK Construct.
   */
  public props: ArchiverProperties;

  /**
   * The KMS key used by the archive bucket.
   */
  public kmsKey: kms.Key;

  /**
   * The archive bucket.
   */
  public bucket: s3.Bucket;

  /**
   * The Log group used by the AWS Lambda function.
   */
  public logGroup: logs.LogGroup;

  /**
   * The SNS topic which is used to report the archiver results.
   */
  public topic: sns.Topic;

  constructor(scope: Construct, id: string, props: ArchiverProperties) {
    super(scope, id);
    this.props = props;
    this.kmsKey = new kms.Key(this, 'KmsKey');
    this.bucket = new s3.Bucket(this, 'Bucket', {
      encryption: s3.BucketEncryption.KMS,
      encryptionKey: this.kmsKey,
    });
    this.logGroup = new logs.LogGroup(this, 'LogGroup', { retention: props.retentionDays });
    this.topic = new sns.Topic(this, 'Topic');
    for (const event of props.notificationEvents ?? []) {
      this.bucket.addEventNotification(event, new s3n.SnsDestination(this.topic));
    }

    const fn = new lambda.Function(this, 'Function', {
      runtime: lambda.Runtime.NODEJS_22_X,
      handler: 'index.handler',
      code: lambda.Code.fromAsset(path.join(__dirname, 'handler')),
      environment: { BUCKET_NAME: this.bucket.bucketName },
      logGroup: this.logGroup,
      timeout: Duration.minutes(15),
    });
    this.bucket.grantPut(fn);
    props.backupConfigurations.forEach((config, index) => {
      fn.addToRolePolicy(new iam.PolicyStatement({
        actions: ['secretsmanager:GetSecretValue'],
        resources: [config.secretArn],
      }));
      new events.Rule(this, `Schedule${index}`, {
        schedule: config.schedule ?? events.Schedule.rate(Duration.days(1)),
        targets: [new targets.LambdaFunction(fn, {
          event: events.RuleTargetInput.fromObject({
            organizationName: config.organizationName,
            projectName: config.projectName,
            repositoryNames: config.repositoryNames,
            secretArn: config.secretArn,
          }),
        })],
      });
    });
  }
}
